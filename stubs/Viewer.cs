// Stand-in for the report library's Windows Forms viewer: a toolbar, a sidebar of tabs and the
// report's rows as plain text, one line a row.
using System.Linq;
using System.Windows.Forms;

namespace GrapeCity.ActiveReports.Viewer.Win
{
    public class Viewer : UserControl
    {
        readonly TextBox page = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };

        public Viewer()
        {
            Controls.AddRange(new Control[] { page, Sidebar, Toolbar.ToolStrip });
        }

        public Sidebar Sidebar { get; } = new Sidebar();
        public Toolbar Toolbar { get; } = new Toolbar();
        /// <summary>
        /// CurrentPage only stores a value in this stub, while in the library setting it moves the
        /// viewer to that page.
        /// </summary>
        public int CurrentPage { get; set; }
        public int PreviewPages { get; set; }

        public void LoadDocument(PageDocument document)
        {
            page.Text = string.Join("\r\n", document.Run().Select(row => string.Join("\t", row)));
        }
    }

    public class Sidebar : TabControl
    {
        public Sidebar()
        {
            Dock = DockStyle.Left;
            TabPages.AddRange(new TabPage[] { ParametersPanel, SearchPanel, ThumbnailsPanel, TocPanel });
        }

        public SidebarPanel ParametersPanel { get; } = new SidebarPanel();
        public SidebarPanel SearchPanel { get; } = new SidebarPanel();
        public SidebarPanel ThumbnailsPanel { get; } = new SidebarPanel();
        public SidebarPanel TocPanel { get; } = new SidebarPanel();
    }

    public class SidebarPanel : TabPage
    {
        public double Zoom { get; set; }
        public bool Expanded { get; set; }
    }

    public class Toolbar
    {
        public ToolStrip ToolStrip { get; } = new ToolStrip();
    }
}
