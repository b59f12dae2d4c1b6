using System.Drawing;
using System.Linq;
using System.Resources;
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

                // A coefficient typed as a float shows its IEEE-754 bits in its Reg box, found by name,
                // and the reverse; the grid rows of the coefficient follow.
                TextBox coef = (TextBox)form.Controls.Find("h1CoefTextBox", true).Single();
                TextBox reg = (TextBox)form.Controls.Find("h1RegTextBox", true).Single();
                coef.Text = "1";
                Assert.Equal("0x3F800000", reg.Text);
                reg.Text = "0x40000000";
                Assert.Equal("2", coef.Text);
                DataGridView coefficients = tabs.TabPages[4].Controls.OfType<DataGridView>().Single();
                Assert.Equal(new object[] { "0x0000", "0x4000" }, new[] { 10, 11 }.Select(r => coefficients.Rows[r].Cells[1].Value));
                Assert.Equal(20, "khgnm".SelectMany(c => Enumerable.Range(0, 4).Select(i => c + i.ToString() + "RegTextBox")).Count(n => form.Controls.Find(n, true).Length == 1));
                form.Close();
            }

            // The resources the designer code looks up.
            using (i2cJumperVerificationForm jumpers = new i2cJumperVerificationForm(2))
                Assert.NotNull(jumpers.Icon);
            ResourceManager resources = new ResourceManager("MAX40109.Properties.Resources", typeof(FormMax40109).Assembly);
            Assert.IsType<Bitmap>(resources.GetObject("compansation block diagram"));
            Assert.IsType<Bitmap>(resources.GetObject("OZ98_11"));
        }
    }
}
