using System;
using System.Windows.Forms;

namespace MAX40109
{
    /// <summary>
    /// About box with BuildInfo's version and build data. It closes by itself after closeAfterMs
    /// milliseconds; -1 keeps it open until the user closes it.
    /// </summary>
    public class RALDARENSplashScreenForm : Form
    {
        public RALDARENSplashScreenForm(int closeAfterMs)
        {
            Text = "About";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Label info = new Label
            {
                AutoSize = true,
                Padding = new Padding(10),
                Text = "MAX40109 Evaluation Kit\nVersion " + BuildInfo.Version + "\nBuild " + BuildInfo.BuildTimestamp + " " + BuildInfo.BuildType
                    + "\nMachine " + BuildInfo.BuildMachine + "\nRevision " + BuildInfo.BuildSCMRevision
            };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown };
            panel.Controls.AddRange(new Control[] { info, ok });
            Controls.Add(panel);
            AcceptButton = ok;
            if (closeAfterMs >= 0)
            {
                Timer timer = new Timer { Interval = Math.Max(1, closeAfterMs) };
                timer.Tick += (s, e) => { timer.Stop(); Close(); };
                Load += (s, e) => timer.Start();
            }
        }
    }
}
