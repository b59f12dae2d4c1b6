/*
 * Opens the main window with no board attached and lets it handle one round of pending messages.
 * It then checks the tab titles and two tab names, the top menu, the first row of the RAM grid and
 * the register text boxes, and closes the window.
 */
using System.Linq;
using System.Windows.Forms;
using MAX40109;
using Xunit;

namespace Scientific.Tests.MAX40109Tests
{
    // The program's main window under Xvfb, without a board.
    public class FormMax40109Tests
    {
        [Fact]
        public void StartsToItsWindowWithEveryTabAndControl()
        {
            using (FormMax40109 form = new FormMax40109())
            {
                form.Show();
                Application.DoEvents();
                TabControl tabs = form.Controls.OfType<TabControl>().Single();
                Assert.Equal(new[] { "Register Settings", "RAM", "MTP", "MTP Configuration", "Program MTP", "ADC", "VDDHV 1-Wire" },
                    tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.True(tabs.TabPages.ContainsKey("AdcTabPage") && tabs.TabPages.ContainsKey("programMtpTabPage"));
                Assert.Equal(new[] { "File", "Tools", "Help" }, form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
                DataGridView ram = tabs.TabPages[1].Controls.OfType<DataGridView>().Single();
                Assert.Equal(new object[] { "Configuration", "0x00", "16", "R/W", "0x0000", true }, ram.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                // Builds the names k0RegTextBox through m3RegTextBox, four for each of the five
                // letters, and counts those found exactly once anywhere in the control tree, so
                // all 20 must exist and none may be duplicated.
                Assert.Equal(20, "khgnm".SelectMany(c => Enumerable.Range(0, 4).Select(i => c + i.ToString() + "RegTextBox")).Count(n => form.Controls.Find(n, true).Length == 1));
                form.Close();
            }
        }
    }
}
