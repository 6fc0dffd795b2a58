// Stand-in for the Windows Help Pane's COM class, HelpPane.HxHelpPaneClass. The Help Pane is a
// Windows host program that no package registry serves; this stand-in only writes the topic it
// was asked to show to the trace listeners.
using System.Diagnostics;

namespace HelpPane
{
    internal class HxHelpPaneClass
    {
        public void DisplayTask(string topic)
        {
            Trace.WriteLine("Help Pane topic: " + topic);
        }
    }
}
