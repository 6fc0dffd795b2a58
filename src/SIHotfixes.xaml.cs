/*
 * Hotfix panel whose constructor binds three page-text providers to one localized document and
 * binds HP_HotFixElement to SystemInfoSI.xml from the working directory. Its buttons open a help
 * topic, Programs and Features in Control Panel, or the Windows optional features dialog. Every
 * handler and the loader catch all exceptions and do nothing. A missing file, resource key or help
 * pane therefore leaves the panel partly filled or the button without effect.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Management;
using System.Xml;
using System.Diagnostics;
using System.Globalization;
using HelpPane;

namespace SystemInfoFxControls
{
    /// <summary>
    /// Interaction logic for SIHotfixes.xaml
    /// </summary>
    public partial class SIHotfixes : DockPanel
    {
        public SIHotfixes()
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
                // FindResource throws if a key is missing, and the as cast gives null for a
                // resource of another type. Either way the catch ends the method, so providers set
                // later, including HP_HotFixElement, stay unset.
                XmlDataProvider xDict1 = this.FindResource("Page_SIHotfixes") as XmlDataProvider; 
                XmlDataProvider xDict2 = this.FindResource("Page_SIInstalledPrograms") as XmlDataProvider;
                XmlDataProvider xDCim = this.FindResource("Page_SIMaster") as XmlDataProvider;
                // One XmlDocument instance serves all three providers, so they share the same
                // nodes.
                xDict1.Document = x;
                xDict2.Document = x;
                xDCim.Document = x;

                XmlDocument xWmi = new XmlDocument();
                xWmi.XmlResolver = null;
                xWmi.Load("SystemInfoSI.xml");

                XmlDataProvider xDict3 = this.FindResource("HP_HotFixElement") as XmlDataProvider;
                xDict3.Document = xWmi;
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

        /// <summary>
        /// getStart and getRunning display the same help topic through the help pane.
        /// </summary>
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
        /// <summary>
        /// Launches control.exe with the canonical name of Programs and Features. A start failure
        /// is ignored.
        /// </summary>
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

    }
}
