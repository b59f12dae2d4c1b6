/*
 * Builds a small tool window entirely in code. It has an address spinner limited to 0x00–0xFF, an
 * 8/16-bit width choice, a hexadecimal value box, and Read and Write buttons that call the device
 * directly. Read puts the register contents into the value box as 2 or 4 hex digits and reports
 * success or failure. Write parses the box and sends either a byte or a 16-bit word, depending on
 * the width choice.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace MAX40109
{
    /// <summary>
    /// Reads or writes one 8- or 16-bit register of the device at a hexadecimal address.
    /// </summary>
    public class FormRegisterReadWrite : Form
    {
        public FormRegisterReadWrite(MAX40109_Device device, FormMax40109 owner)
        {
            Text = "Send Command";
            Owner = owner;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            NumericUpDown address = new NumericUpDown { Maximum = 255, Hexadecimal = true, Width = 60 };
            ComboBox width = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 70 };
            width.Items.AddRange(new object[] { "8 bit", "16 bit" });
            width.SelectedIndex = 0;
            TextBox value = new TextBox { Text = "00", Width = 70 };
            Label result = new Label { AutoSize = true };
            Button read = new Button { Text = "Read" };
            Button write = new Button { Text = "Write" };
            read.Click += (s, e) =>
            {
                bool ok;
                if (width.SelectedIndex == 0)
                {
                    // The spinner value is cast to the device's RAM enum to select the register.
                    ok = device.readData((MAX40109_Device.RAM)address.Value, out byte b);
                    value.Text = b.ToString("X2");
                }
                else
                {
                    ok = device.readData((MAX40109_Device.RAM)address.Value, out ushort w);
                    value.Text = w.ToString("X4");
                }
                result.Text = ok ? "Read 0x" + value.Text : "Read failed";
            };
            write.Click += (s, e) =>
            {
                ushort v;
                // Every "0x" is stripped before parsing, so "0x1A" and "1A" both give 26. Text
                // that is not hexadecimal, or a value above FFFF, fails the parse and nothing is
                // written.
                if (!ushort.TryParse(value.Text.Replace("0x", ""), NumberStyles.HexNumber, null, out v))
                {
                    result.Text = "Value is not hexadecimal";
                    return;
                }
                // In 8-bit mode only the low byte is sent: a typed 1234 writes 0x34.
                bool ok = width.SelectedIndex == 0 ? device.writeData((byte)address.Value, (byte)v) : device.writeData((byte)address.Value, v);
                result.Text = ok ? "Written" : "Write failed";
            };
            FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true };
            panel.Controls.AddRange(new Control[] { new Label { Text = "Address 0x", AutoSize = true }, address, width,
                new Label { Text = "Value 0x", AutoSize = true }, value, read, write, result });
            Controls.Add(panel);
        }
    }
}
