/*
 * Modem panel that binds the page-text providers to the localized item list and binds
 * Win32_POTSModem to SystemInfoSI.xml, swallowing any load error. One button opens the telephony
 * Control Panel applet and another shows a print dialog.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Diagnostics;
using System.Globalization;
using System.Xml;

namespace SystemInfoFxControls
{
    /// <summary>
    /// Interaction logic for SIModem.xaml
    /// </summary>
    public partial class SIModem : DockPanel
    {
        public SIModem()
        {
            this.InitializeComponent();

            loadDictionary();
        }

        public void loadDictionary()
        {
            try
            {
                //set the language code
                clsSIData clsSii = new clsSIData();
                CultureInfo ci = new CultureInfo(clsSii.getAslLanguage());
                SystemInfoFxControls.Properties.Resources.Culture = ci;

                XmlDocument x = new XmlDocument();
                x.LoadXml(SystemInfoFxControls.Properties.Resources.SystemInfoItems.ToString());

                XmlDataProvider xDict1 = this.FindResource("Page_SIModem") as XmlDataProvider;
                XmlDataProvider xDCim = this.FindResource("Page_SIMaster") as XmlDataProvider;
                xDict1.Document = x;
                xDCim.Document = x;

                XmlDocument xWmi = new XmlDocument();
                xWmi.XmlResolver = null;
                // A relative path, resolved against the process's current directory. If the file
                // is missing, Load throws and the catch leaves Win32_POTSModem without data.
                xWmi.Load("SystemInfoSI.xml");

                XmlDataProvider xDict2 = this.FindResource("Win32_POTSModem") as XmlDataProvider;
                xDict2.Document = xWmi;
            }
            catch
            {
            }
        }

        public void getModem(object sender, RoutedEventArgs e)
        {
            // Unlike the loader, this handler has no try block, so an exception from Process.Start
            // propagates out of the handler.
            Process.Start("control.exe", "telephon.cpl");
        }

        public void doPrint(object sender, RoutedEventArgs e)
        {
            PrintDialog pd = new PrintDialog();
            pd.PageRangeSelection = PageRangeSelection.AllPages;
            pd.UserPageRangeEnabled = true;
            pd.ShowDialog();

        }
    }
}
