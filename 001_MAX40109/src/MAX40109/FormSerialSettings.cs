/*
 * Shows the device's current I2C slave address in a hexadecimal spinner capped at 0x7F. On Apply
 * it writes the chosen value back to the device and closes the window; closing any other way
 * leaves the address unchanged.
 */
using System;
using System.Windows.Forms;

namespace MAX40109
{
    /// <summary>
    /// The device's bus settings: the I2C slave address (7-bit, hexadecimal).
    /// </summary>
    public class FormSerialSettings : Form
    {
        public FormSerialSettings(MAX40109_Device device)
        {
            Text = "Serial Settings";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Assigning a Value above the 0x7F maximum throws, so the device address must already
            // fit in 7 bits.
            NumericUpDown address = new NumericUpDown { Maximum = 0x7F, Hexadecimal = true, Width = 60, Value = device.I2CSlaveAddress };
            Button apply = new Button { Text = "Apply" };
            apply.Click += (s, e) => { device.I2CSlaveAddress = (byte)address.Value; Close(); };
            FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true };
            panel.Controls.AddRange(new Control[] { new Label { Text = "I2C slave address 0x", AutoSize = true }, address, apply });
            Controls.Add(panel);
        }
    }
}
