/*
 * Hosts the mouse info panel: after the XAML is built, the constructor sets the shared resource
 * culture from clsSIData and binds the parsed SystemInfoItems XML to the label providers. It then
 * loads SystemInfoSI.xml from disk into the pointing-device provider as sample data. Button
 * handlers open the mouse page of the Control Panel applet and show a print dialog, and a WMI
 * query can collect device names and button counts into two fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Management;
using System.Xml;
using System.Diagnostics;
using System.Printing;

namespace SystemInfoFxControls
{
    /// <summary>
    /// mouse system info items group.
    /// As a custom control this one can be exchanged against a new revision of the system info items group control.
    /// </summary>
    public partial class SIMouse : DockPanel
    {
        /// <summary>
        /// Both fields start null and are only appended to, so values from several devices run
        /// together with no separator.
        /// </summary>
        private string strMouseName;
        private string strMouseButtons;
        
        public SIMouse()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because FindResource needs the providers that the
            // XAML declares.
            loadDictionary();   // load the culture-specific file prior to binding
        }

        public void loadDictionary()
        {
            try
            {
                clsSIData clsdata = new clsSIData();
                System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(clsdata.getAslLanguage());

                // Properties.Resources.Culture is static, so this choice also governs resource
                // lookups by other controls and by FormattingConverter.
                Properties.Resources.Culture = culture;
                XmlDocument xmlCultureResources = new XmlDocument();
                xmlCultureResources.LoadXml(Properties.Resources.SystemInfoItems.ToString());

                XmlDataProvider provider = this.FindResource("Page_SIMouse") as XmlDataProvider;
                XmlDataProvider provider1 = this.FindResource("Page_SIMaster") as XmlDataProvider;
                // Both label providers receive the same XmlDocument instance.
                provider.Document = xmlCultureResources;
                provider1.Document = xmlCultureResources;

                // data for samples
                XmlDocument xmlSiInfo1 = new XmlDocument();
                // The relative path is resolved against the process working directory; if loading
                // fails, the catch leaves the label providers already set but the sample provider
                // unchanged.
                xmlSiInfo1.Load("SystemInfoSI.xml");
                XmlDataProvider provider2 = this.FindResource("Win32_PointingDevice") as XmlDataProvider;
                provider2.Document = xmlSiInfo1;
            }
            catch
            {
                
            }

        }

        /// <summary>
        /// Repeated calls append again to the existing field text rather than replacing it.
        /// </summary>
        private void getMouseProps()
        {
            try
            {
                // WMI query
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_PointingDevice");

                foreach (ManagementObject wmi_Device in searcher.Get())
                {
                    // get the mouse name
                    if (wmi_Device["Name"] != null)
                        strMouseName = strMouseName + wmi_Device["Name"].ToString();

                    // get the number of mouse buttons
                    if (wmi_Device["NumberOfButtons"] != null)
                        strMouseButtons = strMouseButtons + wmi_Device["NumberOfButtons"].ToString();
                }
                // Dispose is skipped when an exception leaves the loop early.
                searcher.Dispose();
            }
            catch
            {
            }
        }
        public void getMouse(object sender, RoutedEventArgs e)
        {
            // Applet index "@0" selects the mouse page of main.cpl, whereas the keyboard panel
            // passes "@1".
            Process.Start("main.cpl", "@0");

        }
        public void doPrint(object sender, RoutedEventArgs e)
        {
            PrintDialog pd = new PrintDialog();
            pd.PageRangeSelection = PageRangeSelection.AllPages;
            pd.UserPageRangeEnabled = true;
            // ShowDialog blocks until the user closes the dialog.
            pd.ShowDialog();
        }
    }
 }
