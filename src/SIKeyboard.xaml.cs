using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml;
using System.Management;
using System.Windows.Controls.Primitives;
using System.Reflection; //for Assembly and AssemblyName
using System.Xml.Linq; //for XNamespace
using System.Diagnostics;
using System.Web;
using System.Printing;

namespace SystemInfoFxControls
{
    /// <summary>
    /// keyboard system info items group.
    /// As a custom control this one can be exchanged against a new revision of the system info items group control.
    /// </summary>

    public partial class SIKeyboard : DockPanel
    {
        public SIKeyboard()
        {
            InitializeComponent();
            // The dictionary must be loaded before bindings resolve, so that labels come up in the
            // mapped UI language.
            loadDictionary();   // load the culture-specific file prior to binding
        }
        public void loadDictionary()
        {
            try
            {
                clsSIData clsdata = new clsSIData();
                System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(clsdata.getAslLanguage());

                // This sets the culture on the shared resource class, so it affects every later
                // lookup, FormattingConverter's label lookup included.
                Properties.Resources.Culture = culture;
                XmlDocument xmlCultureResources = new XmlDocument();
                xmlCultureResources.LoadXml(Properties.Resources.SystemInfoItems.ToString());

                XmlDataProvider provider = this.FindResource("Page_SIKeyboard") as XmlDataProvider;
                XmlDataProvider provider1 = this.FindResource("Page_SIMaster") as XmlDataProvider;
                provider.Document = xmlCultureResources;
                provider1.Document = xmlCultureResources;

                // data for samples
                XmlDocument xmlSiInfo1 = new XmlDocument();
                // This is a relative path, resolved against the process working directory; if the
                // file is missing the catch leaves the providers with their empty placeholder
                // data.
                xmlSiInfo1.Load("SystemInfoSI.xml");
                XmlDataProvider provider2 = this.FindResource("Win32_Keyboard") as XmlDataProvider;
                provider2.Document = xmlSiInfo1;
            }
            catch
            {

            }

        }
        public void getKeyboard(object sender, RoutedEventArgs e)
        {
            // "@1" asks main.cpl for its keyboard page; the mouse panel passes "@0".
            Process.Start("main.cpl", "@1");

        }
        public void doPrint(object sender, RoutedEventArgs e)
        {
            PrintDialog pd = new PrintDialog();
            pd.PageRangeSelection = PageRangeSelection.AllPages;
            pd.UserPageRangeEnabled = true;
            // Only the dialog is shown; the result is never used and nothing is sent to a printer.
            pd.ShowDialog();
        }
    }
}
