/*
 * Shows BIOS details in a docked panel. The constructor loads the XAML, then loadDictionary binds
 * Page_SIBIOS to the localized item list and Win32_BIOS to the data in SystemInfoSI.xml. When the
 * release-date box loads, its text is rewritten as a short date. Both steps swallow errors, so a
 * failure leaves the existing text in place.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;
using System.Xml;

namespace SystemInfoFxControls
{   
    public partial class SIBios : DockPanel
    {
        public SIBios()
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
                // Set before SystemInfoItems is read, so the generated resource accessor returns
                // the text for this culture.
                SystemInfoFxControls.Properties.Resources.Culture = ci;

                XmlDocument x = new XmlDocument();
                x.LoadXml(SystemInfoFxControls.Properties.Resources.SystemInfoItems.ToString());

                XmlDataProvider xDict1 = this.FindResource("Page_SIBIOS") as XmlDataProvider;
                xDict1.Document = x;

                XmlDocument xWmi = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                xWmi.XmlResolver = null;
                xWmi.Load("SystemInfoSI.xml");

                XmlDataProvider xDict2 = this.FindResource("Win32_BIOS") as XmlDataProvider;
                xDict2.Document = xWmi;
            }
            catch
            {
            }
        }

        public void loaded(object sender, RoutedEventArgs e)
        {
            string dt = "";
            try
            {
                dt = txtRelDate.Text;
                if (dt.Contains("*"))
                {
                    // For "20080115*", the cut gives "20080115" and the next line makes
                    // "2008/01/15". Fewer than eight characters before the '*' make Substring
                    // throw, and the catch keeps the original text.
                    dt = dt.Substring(0, dt.IndexOf('*'));
                    dt = dt.Substring(0, 4) + "/" + dt.Substring(4, 2) + "/" + dt.Substring(6, 2);
                }
                // Text without '*' is parsed as it stands with the current culture, then shown in
                // that culture's short date format.
                DateTime conv = Convert.ToDateTime(dt);
                dt = conv.ToShortDateString();
                txtRelDate.Text = dt;
            }
            catch
            {
            }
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
