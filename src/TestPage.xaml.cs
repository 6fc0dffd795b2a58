/*
 * A page whose code-behind only loads its XAML; it holds no state and defines no handlers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Management;
using System.Windows.Controls.Primitives;

namespace SystemInfoFxControls
{
    /// <summary>
    /// Interaction logic for TestPage.xaml
    /// </summary>
    public partial class TestPage : Page
    {
        public TestPage()
        {
            this.InitializeComponent();
        }

    }    
}
