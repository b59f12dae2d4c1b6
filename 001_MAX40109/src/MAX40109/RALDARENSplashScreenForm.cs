using System;
using System.Windows.Forms;

namespace MAX40109
{
    /// <summary>
    /// About box with BuildInfo's version and build data. The program passes only -1 (stay open
    /// until the user closes it), so no timed close is made.
    /// </summary>
    public class RALDARENSplashScreenForm : Form
    {
        public RALDARENSplashScreenForm(int displayTime)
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
        }
    }
}
