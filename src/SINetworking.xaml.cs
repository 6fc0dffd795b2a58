/*
 * Networking panel. The constructor binds the page-text providers to the localized item list. It
 * then builds a CIM-shaped document of the machine's active network adapters from
 * System.Net.NetworkInformation and gives it to the SI_NetworkAdapters provider. Buttons open the
 * Network and Sharing Center or a print dialog. Loading errors are swallowed, so the page text may
 * appear without the adapter list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Controls.Primitives;
using System.Xml;
using System.Net.NetworkInformation;


namespace SystemInfoFxControls
{
    /// <summary>
    /// Interaction logic for SINetworking.xaml
    /// </summary>
    public partial class SINetworking : DockPanel
    {
        public SINetworking()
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

                XmlDataProvider xDict1 = this.FindResource("Page_SINetworking") as XmlDataProvider;
                XmlDataProvider xDCim = this.FindResource("Page_SIMaster") as XmlDataProvider;
                xDict1.Document = x;
                xDCim.Document = x;

                //add user defined .net network adapters
                XmlDocument x2 = new XmlDocument();
                // addNetworkAdapters returns "" on failure. LoadXml then throws on the empty
                // string and the catch leaves SI_NetworkAdapters unset, while the page text, bound
                // earlier, still shows.
                x2.LoadXml(addNetworkAdapters());

                XmlDataProvider xDict2 = this.FindResource("SI_NetworkAdapters") as XmlDataProvider;
                xDict2.Document = x2;
            }
            catch
            {
            }
        }

        public void getConn(object sender, RoutedEventArgs e)
        {
            // There is no try block here, so a failing Process.Start propagates out of the
            // handler.
            Process.Start("control.exe", "/name Microsoft.networkandsharingcenter");
        }

        public void getProp(object sender, RoutedEventArgs e)
        {
        }

        public void doPrint(object sender, RoutedEventArgs e)
        {
            PrintDialog pd = new PrintDialog();
            pd.PageRangeSelection = PageRangeSelection.AllPages;
            pd.UserPageRangeEnabled = true;
            pd.ShowDialog();
        }

        /// <summary>
        /// Returns &lt;CIM&gt; around one INSTANCE per listed adapter, "&lt;CIM&gt;&lt;/CIM&gt;"
        /// when no adapter qualifies, or "" if enumeration throws.
        /// </summary>
        private string addNetworkAdapters()
        {
            string strCIM = "";
            try
            {
                //add additional network adapters supported by .net
                NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
                string tmp = "";
                string adapter = "";
                int cnt = 0;
                foreach (NetworkInterface ni in adapters)
                {
                    // Lists only adapters that are up and are neither loopback nor tunnel. For
                    // example, a loopback adapter, an Ethernet adapter that is up and a Wi-Fi
                    // adapter that is down give one instance, Ethernet, with Index 0.
                    if (ni.OperationalStatus == OperationalStatus.Up &&
                        ni.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                        ni.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                    {
                        //build the xml component of the network adapter
                        tmp = "<PROPERTY NAME=\"Name\" TYPE=\"string\"><VALUE>" + System.Web.HttpUtility.HtmlEncode(ni.Name) + "</VALUE></PROPERTY>";
                        tmp += "<PROPERTY NAME=\"Description\" TYPE=\"string\"><VALUE>" + System.Web.HttpUtility.HtmlEncode(ni.Description) + "</VALUE></PROPERTY>";
                        // Enum names hold only identifier characters, so these values are not
                        // encoded, unlike Name and Description.
                        tmp += "<PROPERTY NAME=\"NetworkInterfaceType\" TYPE=\"string\"><VALUE>" + ni.NetworkInterfaceType.ToString() + "</VALUE></PROPERTY>";
                        // Speed is the value NetworkInterface reports, in bits per second, written
                        // as a plain integer.
                        tmp += "<PROPERTY NAME=\"Speed\" TYPE=\"string\"><VALUE>" + ni.Speed.ToString() + "</VALUE></PROPERTY>";
                        tmp += "<PROPERTY NAME=\"OperationalStatus\" TYPE=\"string\"><VALUE>" + ni.OperationalStatus.ToString() + "</VALUE></PROPERTY>";
                        adapter = adapter + "<INSTANCE CLASSNAME=\"SI_NetworkAdapters\">" +
                            "<PROPERTY NAME=\"Index\" TYPE=\"uint32\"><VALUE>" + cnt + "</VALUE></PROPERTY>" + tmp + "</INSTANCE>";
                        // cnt advances only for listed adapters, so the indexes run 0, 1, 2
                        // without gaps.
                        cnt++;
                        tmp = "";
                    }
                }

                strCIM = "<CIM>" + adapter + "</CIM>";
            }
            catch
            {
                strCIM = "";
            }
            return strCIM;
        }
    }
}
