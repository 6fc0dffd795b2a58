/*
 * Installed-programs panel. The constructor binds the page-text providers to the localized item
 * list. When the list box raises Loaded, lbxLoaded calls GetProgramsWmi, which queries the local
 * WMI ROOT\Default namespace for products instances. It builds one INSTANCE element per listed
 * product, each with Index, DisplayName, Manufacturer and Version properties. That fragment is
 * wrapped in a CIM root and given to the SI_SoftwareInfo provider. The help and Control Panel
 * buttons behave as in the other panels and swallow any exception.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml;
using System.Diagnostics;
using System.Globalization;
using HelpPane;

namespace SystemInfoFxControls
{
    public partial class SIInstalledPrograms : DockPanel
    {
        /// <summary>
        /// Panel for installed programs; labels come from resources, and the program list is
        /// filled from WMI when the list has loaded.
        /// </summary>
        public SIInstalledPrograms()
        {
            this.InitializeComponent();

            loadDictionary();
        }

        /// <summary>
        /// Applies the culture from clsSIData before reading SystemInfoItems, so the labels follow
        /// that language. Any failure leaves the providers unset.
        /// </summary>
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

                XmlDataProvider xDict1 = this.FindResource("Page_SIInstalledPrograms") as XmlDataProvider;
                XmlDataProvider xDCim = this.FindResource("Page_SIMaster") as XmlDataProvider;
                xDict1.Document = x;
                xDCim.Document = x;
            }
            catch
            {
            }
         }

        /// <summary>
        /// Fills the program list with the installed products read from WMI.
        /// </summary>
        public void lbxLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                XmlDocument x = new XmlDocument();
                // An empty array filters nothing out. If GetProgramsWmi fails it returns "", so
                // the document is just <CIM></CIM> and the list shows no rows instead of throwing.
                x.LoadXml("<CIM>" + GetProgramsWmi(new string[0]) + "</CIM>");

                XmlDataProvider xDict = this.FindResource("SI_SoftwareInfo") as XmlDataProvider;
                xDict.Document = x;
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

        public void getStart(object sender, RoutedEventArgs e)
        {
            try
            {
                //try run help on basics            
                String strCpl = "mshelp://windows/?id=d360ec81-0dd6-480f-a180-746dc6a12f00";
                HxHelpPaneClass hc = new HxHelpPaneClass();
                hc.DisplayTask(strCpl);
            }
            catch
            {
            }
        }
        public void getRunning(object sender, RoutedEventArgs e)
        {
            try
            {
                //try run help for now            
                String strCpl = "mshelp://windows/?id=d360ec81-0dd6-480f-a180-746dc6a12f00";
                HxHelpPaneClass hc = new HxHelpPaneClass();
                hc.DisplayTask(strCpl);
            }
            catch
            {
            }
        }
        public void getInstalled(object sender, RoutedEventArgs e)
        {
            try
            {
                //try to run control panel add/remove programs
                Process.Start("control.exe", "/name Microsoft.programsandfeatures");
            }
            catch
            {
            }
        }
        public void getFeatures(object sender, RoutedEventArgs e)
        {
            try
            {
                //try to run optional features 
                Process.Start("optionalfeatures.exe");
            }
            catch
            {
            }
        }

        /// <summary>
        /// displayNames lists names to leave out, compared exactly and case-sensitively. Returns
        /// the concatenated INSTANCE elements, or "" when the query or any later step throws, which
        /// discards any entries already built.
        /// </summary>
        private string GetProgramsWmi(string[] displayNames)
        {
            string result;
            try
            {
                string strDisplayName = "";
                string strMfg = "";
                string strVer = "";
                string strTmp = "";
                StringBuilder sb = new StringBuilder();
                // Counts only appended entries, so skipped products leave no gaps. With
                // displayNames {"A"} and products A, B, C, product B gets index 0 and C gets index
                // 1.
                int index = 0;

                System.Management.ConnectionOptions options = new System.Management.ConnectionOptions();
                // Connects to the local machine with default connection options. A missing
                // namespace or class makes the query fail inside the try.
                System.Management.ManagementScope scope = new System.Management.ManagementScope(@"\\localhost\ROOT\Default", options);
                System.Management.ObjectQuery query = new System.Management.ObjectQuery("Select * from products");
                System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(scope, query);
                System.Management.ManagementObjectCollection collection = searcher.Get();
                foreach (System.Management.ManagementObject mo in collection)
                {
                    // Only instances whose SystemComponent value is non-null are listed; the value
                    // itself is not examined.
                    if (mo["SystemComponent"] != null)
                    {
                        {
                            // A missing DisplayName, Publisher or DisplayVersion is read as "".
                            strDisplayName = Convert.ToString(mo["DisplayName"]);
                            // Each entry in displayNames is checked. A match jumps to the next
                            // product before anything is appended or the index moves.
                            bool duplicate = false;
                            foreach (string s in displayNames)
                            {
                                if (s == strDisplayName)
                                    duplicate = true; //not show duplicate entry, e.g vcredist x86 8.0 and x64 8.0
                            }
                            if (duplicate)
                                continue;

                            strMfg = Convert.ToString(mo["Publisher"]);

                            strVer = Convert.ToString(mo["DisplayVersion"]);

                            // HtmlEncode escapes characters such as & and <, so "R&D <Tools>"
                            // becomes "R&amp;D &lt;Tools&gt;" and the document stays well-formed
                            // for LoadXml.
                            strTmp = "<PROPERTY NAME=\"DisplayName\" TYPE=\"string\"><VALUE>" + System.Web.HttpUtility.HtmlEncode(strDisplayName) + "</VALUE></PROPERTY>";
                            strTmp += "<PROPERTY NAME=\"Manufacturer\" TYPE=\"string\"><VALUE>" + System.Web.HttpUtility.HtmlEncode(strMfg) + "</VALUE></PROPERTY>";
                            strTmp += "<PROPERTY NAME=\"Version\" TYPE=\"string\"><VALUE>" + System.Web.HttpUtility.HtmlEncode(strVer) + "</VALUE></PROPERTY>";

                            // Each product becomes one INSTANCE of class SI_SoftwareInfo, with the
                            // uint32 Index first and the three string properties after it.
                            sb.Append("<INSTANCE CLASSNAME=\"SI_SoftwareInfo\">" +
                                "<PROPERTY NAME=\"Index\" TYPE=\"uint32\"><VALUE>" + index + "</VALUE></PROPERTY>" +
                                strTmp + "</INSTANCE>");
                            index++;
                        }

                    }
                }
                result = sb.ToString();
            }
            catch
            {
                result = "";
            }
            return result;
        }

    }
}
