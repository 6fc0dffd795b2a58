/*
 * Hosts the processor info panel: the constructor builds the XAML, then sets the shared resource
 * culture from clsSIData and binds the parsed SystemInfoItems XML to the processor and master
 * label providers. It then loads SystemInfoSI.xml from disk as sample data for both the processor
 * and cache-memory providers. Handlers show a print dialog and start Performance Monitor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Management;
using System.Xml;
using System.Diagnostics;
using System.Resources;
using System.Windows.Controls.Primitives;
using System.Printing;
using System.Windows.Markup;

namespace SystemInfoFxControls
{
    /// <summary>
    /// processor system info items group.
    /// As a custom control this one can be exchanged against a new revision of the system info items group control.
    /// </summary>

    public partial class SIProcessor : DockPanel
    {
        public SIProcessor()
        {
            InitializeComponent();
            // Must follow InitializeComponent so FindResource can find the XAML providers.
            loadDictionary();   // load the culture-specific file prior to binding
        }

        public void load(object sender, RoutedEventArgs e)
        {

        }
        public void loadDictionary()
        {
            try
            {
                // Culture resource file
                clsSIData clsdata = new clsSIData();
                System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(clsdata.getAslLanguage());

                Properties.Resources.Culture = culture;
                XmlDocument xmlCultureResources = new XmlDocument();
                xmlCultureResources.LoadXml(Properties.Resources.SystemInfoItems.ToString());

                XmlDataProvider provider = this.FindResource("Page_SIProcessor") as XmlDataProvider;
                XmlDataProvider provider1 = this.FindResource("Page_SIMaster") as XmlDataProvider;
                provider.Document = xmlCultureResources;
                // Both label providers share one parsed document, set before the sample file is
                // read so that a load failure still leaves labels bound.
                provider1.Document = xmlCultureResources;

                // data for samples
                XmlDocument xmlSiInfo1 = new XmlDocument();
                // Relative to the working directory; a missing file throws and is swallowed by the
                // catch.
                xmlSiInfo1.Load("SystemInfoSI.xml");
                XmlDataProvider provider2 = this.FindResource("Win32_Processor") as XmlDataProvider;
                XmlDataProvider provider3 = this.FindResource("Win32_CacheMemory") as XmlDataProvider;
                // The processor and cache-memory providers bind to the same sample document
                // instance.
                provider2.Document = xmlSiInfo1;
                provider3.Document = xmlSiInfo1;
            }
            catch
            {

            }

        }
        public void doPrint(object sender, RoutedEventArgs e)
        {
            PrintDialog dlg = new PrintDialog();
            dlg.PageRangeSelection = PageRangeSelection.AllPages;
            dlg.UserPageRangeEnabled = true;
            dlg.ShowDialog();
        }
        public void PerfMon(object sender, RoutedEventArgs e)
        {
            try
            {
                // Start PerfMonitor
                Process.Start("perfmon");

            }
            catch
            {

            }
        }
    }
}
