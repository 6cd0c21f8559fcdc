using System.Globalization;
using System.Windows.Forms;
using InspManagerDLL;
using ObbeVan;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The inspection explorer of the main window: the tree of the open inspection, with its
    /// settings sections and one node per output.
    /// </summary>
    [Collection("WinForms")]
    public class JobExplorerTests
    {
        [Fact]
        public void ExplorerShowsTheOpenInspection()
        {
            using (SVSJobExplorer explorer = new SVSJobExplorer())
            using (Form form = WinFormsHelpers.Show(explorer))
            {
                explorer.Culture = CultureInfo.GetCultureInfo("en-US");
                TreeView tree = WinFormsHelpers.Find<TreeView>(explorer, t => true);
                Assert.Equal("No Inspection loaded", tree.Nodes[0].Text);

                SVSInspection inspection = new SVSInspection();
                inspection.InspectionName = "Line1";
                explorer.Model = inspection;

                TreeNode root = tree.Nodes[0];
                Assert.Equal("Line1", root.Text);
                TreeNode outputs = null;
                foreach (TreeNode n in root.Nodes)
                    if (n.Text == "Outputs") outputs = n;
                Assert.NotNull(outputs);
                Assert.Equal(inspection.InspectionOutputParams.Length, outputs.Nodes.Count);
                Assert.Equal("OUTPUT1", outputs.Nodes[0].Name);

                explorer.Model = null;
                Assert.Equal("No Inspection loaded", tree.Nodes[0].Text);

                // The inspection it showed before no longer reaches the explorer.
                inspection.ConvertVersion("5.0");
                Assert.Equal("No Inspection loaded", tree.Nodes[0].Text);
            }
        }
    }
}
