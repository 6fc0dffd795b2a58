/*
 * Windows configuration panel with no data binding; the constructor only loads the XAML. Its
 * handlers open a help topic through the help pane, the Programs and Features Control Panel page
 * or the optional features dialog. Each handler ignores any exception, so a missing component
 * makes its button do nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using HelpPane;

namespace SystemInfoFxControls
{
   public partial class SIWinConfiguration : DockPanel
    {
        public SIWinConfiguration()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// getStart and getRunning show the same help topic.
        /// </summary>
        public void getStart(object sender, RoutedEventArgs e)
        {
            try
            {
                //try run help on basics            
                String strCpl = "mshelp://windows/?id=d360ec81-0dd6-480f-a180-746dc6a12f00";
                // Any exception from creating or calling the help pane is absorbed by the empty
                // catch.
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
    }
}
