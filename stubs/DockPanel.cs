// Stand-in for DockPanelSuite's DockPanel (not served by NuGet): the host's docking work area, a plain Panel.
namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>
    /// Plain Panel: unlike DockPanelSuite's DockPanel, it docks no content.
    /// </summary>
    public class DockPanel : System.Windows.Forms.Panel
    {
    }
}
