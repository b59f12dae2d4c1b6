/*
 * Builds one labelled spinner per 1-Wire setting, each limited to 0–255. On Init Module it packs
 * the six values, in on-screen order, into a single bridge command sent through the owner form's
 * bridge. The dialog stays open and shows the reason when there is no bridge, no reply, or a reply
 * with a nonzero error code. Only an accepted reply closes it.
 */
using System;
using System.Windows.Forms;
using FenriTra;

namespace MAX40109
{
    /// <summary>
    /// Software (VDDHV) 1-Wire module settings, sent to the bridge with Command.SWOWMModuleInit;
    /// closes with OK when the bridge accepted them.
    /// </summary>
    public class VddhvOwSettings : Form
    {
        public VddhvOwSettings(MAX40109_Device device, FormMax40109 owner)
        {
            Text = "VDDHV 1-Wire Settings";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Row order here is also the argument order of the init command.
            string[] names = { "TX port", "TX pin", "RX port", "RX pin", "Speed", "Recovery delay" };
            NumericUpDown[] values = new NumericUpDown[names.Length];
            FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown };
            for (int i = 0; i < names.Length; i++)
            {
                // Every value starts at 0 except RX pin, which starts at 1.
                values[i] = new NumericUpDown { Maximum = 255, Width = 60, Value = i == 3 ? 1 : 0 };
                FlowLayoutPanel row = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
                row.Controls.AddRange(new Control[] { new Label { Text = names[i], Width = 100 }, values[i] });
                panel.Controls.Add(row);
            }
            Label result = new Label { AutoSize = true };
            Button init = new Button { Text = "Init Module" };
            init.Click += (s, e) =>
            {
                // When the owner has no bridge, the null-conditional yields a null reply, which is
                // reported the same way as an unanswered request.
                Packet reply = owner.bridge666FTHR?.Send(new Packet(Command.SWOWMModuleInit((byte)values[0].Value, (byte)values[1].Value,
                    (byte)values[2].Value, (byte)values[3].Value, (byte)values[4].Value, (byte)values[5].Value)));
                if (reply == null || reply.errorCode != 0)
                {
                    result.Text = reply == null ? "No reply from the bridge" : reply.getErrorMsg();
                    return;
                }
                DialogResult = DialogResult.OK;
                Close();
            };
            panel.Controls.AddRange(new Control[] { init, result });
            Controls.Add(panel);
        }
    }
}
