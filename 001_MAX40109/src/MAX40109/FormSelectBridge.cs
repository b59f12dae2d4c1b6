/*
 * Fills an editable combo box with the port names UsbGate reports and preselects the port passed
 * in. The caller reads the dialog result to tell a connect from a disconnect. Pressing Enter acts
 * as Connect.
 */
using System;
using System.Windows.Forms;
using FenriTra;

namespace MAX40109
{
    /// <summary>
    /// Port chooser: Connect returns OK with SelectedPort, Disconnect raises SetPortEvent("") and
    /// returns Abort. The port list is editable so a port name can be typed.
    /// </summary>
    public class FormSelectBridge : Form
    {
        public delegate void SetPortEventDelegate(string port);
        public event SetPortEventDelegate SetPortEvent;

        ComboBox portComboBox = new ComboBox { Width = 200 };

        /// <summary>
        /// Trimmed, so spaces around a typed port name are dropped.
        /// </summary>
        public string SelectedPort { get { return portComboBox.Text.Trim(); } }

        public FormSelectBridge(string currentPort)
        {
            Text = "Select Port";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            portComboBox.Items.AddRange(UsbGate.getPortNames());
            // Example: with no current port and COM3 and COM5 listed, COM3 is shown. With no ports
            // listed, the text stays the empty current port.
            portComboBox.Text = string.IsNullOrEmpty(currentPort) && portComboBox.Items.Count > 0 ? portComboBox.Items[0].ToString() : currentPort;
            Button connect = new Button { Text = "Connect", DialogResult = DialogResult.OK };
            // Disconnect is enabled only when a non-empty current port was passed in.
            Button disconnect = new Button { Text = "Disconnect", Enabled = !string.IsNullOrEmpty(currentPort) };
            // The event is raised before DialogResult is set, so handlers run while the modal
            // dialog is still open.
            disconnect.Click += (s, e) => { SetPortEvent?.Invoke(""); DialogResult = DialogResult.Abort; };
            FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true };
            panel.Controls.AddRange(new Control[] { new Label { Text = "Port", AutoSize = true }, portComboBox, connect, disconnect });
            Controls.Add(panel);
            AcceptButton = connect;
        }
    }
}
