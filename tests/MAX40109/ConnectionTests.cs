/*
 * Drives the MAX40109 main window through FormRig against a simulated board. Controls are found by
 * name or by type and text, buttons are pressed through PerformClick, and each modal dialog is
 * answered by an action handed to rig.Modal before the click that opens it. The tests cover
 * connecting and losing the board, the ALERT lamp, the choice of interface, the log box and its
 * saved file, the About and Exit menu items, and the register and VDDHV 1-Wire windows. After each
 * step the asserts read rig.Log, rig.Dialogs and rig.Board.LastRequest.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LookAndFeel;
using MAX40109;
using Xunit;
using INTERFACE = MAX40109.MAX40109_Device.INTERFACE;

namespace Scientific.Tests.MAX40109Tests
{
    // The main window's menus, buttons and dialogs against the simulated board.
    public class ConnectionTests
    {
        /// <summary>
        /// Walks the control tree depth first, yielding each control before its own children, so
        /// the First call in Find returns the first match in that order.
        /// </summary>
        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => All(x).Prepend(x));

        /// <summary>
        /// Skips controls whose parent is an UpDownBase, because a NumericUpDown holds its own
        /// inner edit box, which would otherwise be taken for the dialog's TextBox. When nothing
        /// matches, First throws.
        /// </summary>
        static T Find<T>(Form window, Func<T, bool> match = null) where T : Control => All(window).OfType<T>().First(x => !(x.Parent is UpDownBase) && (match == null || match(x)));

        /// <summary>
        /// Finds the button by its exact caption and runs its Click handlers as a user click would.
        /// </summary>
        static void Press(Form window, string text) => Find<Button>(window, b => b.Text == text).PerformClick();

        [Fact]
        public void ConnectsFollowsAlertDisconnectsAndNoticesTheLossOfTheBoard()
        {
            // Console output goes to a StringWriter to catch the firmware version line. The
            // finally block restores the old writer even if an assert fails, so later tests do not
            // write into this buffer.
            TextWriter stdout = Console.Out;
            StringWriter console = new StringWriter();
            Console.SetOut(console);
            try
            {
                using (FormRig rig = new FormRig())
                {
                    ToolStripStatusLabel strip = rig.Control<MaximStyle.MaximStatusStrip>("maximStatusStrip").SectionStatus;
                    // The firmware version is reported on the console, while the log box gets the
                    // "Connected ... device!" line.
                    Assert.Contains("Connected to FW version: 1.0.0", console.ToString());
                    Assert.EndsWith(" - Connected " + rig.Board.PortName + " device!", rig.Log);
                    Assert.Equal("Connected", strip.Text);

                    // The ALERT lamp follows the board's pin through the GPIO interrupt packet.
                    ADIStatusIndicator alert = rig.Control<ADIStatusIndicator>("alertPinStatusIndicator");
                    // WaitFor polls because the lamp is driven by GPIO interrupt packets that
                    // arrive apart from any click. The pin held high shows green and pulled low
                    // shows red.
                    Assert.True(rig.WaitFor(() => alert.IndicatorColor == StatusIndicatorColor.Green));
                    rig.Board.SetPin(MAX40109_Device.ALERT_PORT, MAX40109_Device.ALERT_PIN, false);
                    Assert.True(rig.WaitFor(() => alert.IndicatorColor == StatusIndicatorColor.Red));
                    rig.Board.SetPin(MAX40109_Device.ALERT_PORT, MAX40109_Device.ALERT_PIN, true);
                    Assert.True(rig.WaitFor(() => alert.IndicatorColor == StatusIndicatorColor.Green));

                    // The Disconnect answer is registered first; the Select Port menu item then
                    // opens the dialog it answers.
                    rig.Modal(dialog => Press(dialog, "Disconnect"));
                    rig.Click("selectPortToolStripMenuItem");
                    Assert.Matches(" - Disconnected .*device!$", rig.Log);
                    Assert.Equal("Disconnected", strip.Text);

                    // To reconnect, the port combo is given the board's port name before Connect
                    // is pressed.
                    rig.Modal(dialog =>
                    {
                        Find<ComboBox>(dialog).Text = rig.Board.PortName;
                        Press(dialog, "Connect");
                    });
                    rig.Click("selectPortToolStripMenuItem");
                    Assert.Equal("Connected", strip.Text);
                    // Stopping the simulated board makes the window notice the lost link by
                    // itself. WaitFor gives it time, then the log, the status strip and the bridge
                    // control, which Control returns as null once it is gone, all show the
                    // disconnect.
                    rig.Board.Stop();
                    Assert.True(rig.WaitFor(() => strip.Text == "Disconnected"));
                    Assert.EndsWith(" - Disconnected " + rig.Board.PortName + " device!", rig.Log);
                    Assert.Null(rig.Control<object>("bridge666FTHR"));
                }
            }
            finally
            {
                Console.SetOut(stdout);
            }
        }

        [Fact]
        public void ChoosesEachInterfaceThroughItsJumperOrSettingsDialog()
        {
            // This flag is OR-ed over every jumper dialog the test answers, so it stays false only
            // if OK was disabled in each one until its boxes were ticked.
            bool okBeforeJumpers = false;
            Action<Form> jumpersSet = dialog =>
            {
                // Reads OK's state before any checkbox is touched.
                okBeforeJumpers |= Find<Button>(dialog, b => b.Text == "OK").Enabled;
                foreach (CheckBox box in All(dialog).OfType<CheckBox>()) box.Checked = true;
                Press(dialog, "OK");
            };
            using (FormRig rig = new FormRig(connect: false))
            {
                // Before connecting: a cancelled choice and a confirmed one only log.
                ComboBox choice = rig.Control<ComboBox>("interfaceComboBox");
                // The choice of index 1 is cancelled and index 2 is confirmed; with no board
                // connected, only the I2C choice reaches the log.
                rig.Modal(dialog => dialog.Close());
                choice.SelectedIndex = 1;
                rig.Modal(jumpersSet);
                choice.SelectedIndex = 2;
                Assert.EndsWith(" - I2C Selected", rig.Log);
            }
            using (FormRig rig = new FormRig())
            {
                ComboBox choice = rig.Control<ComboBox>("interfaceComboBox");
                MAX40109_Device device = rig.Control<MAX40109_Device>("selectedDevice");
                // Indexed by interface number: 0 1-Wire, 1 SPI, 2 I2C followed by its slave
                // address line, and 3 VDDHV 1-Wire.
                string[] logged = { "1-Wire Selected", "SPI Selected", "I2C Selected\n.* - Slave Address: 0x40", "VDDHV 1-Wire Selected" };
                // The order ends on I2C, which the cancel step below expects to be restored.
                foreach (int i in new[] { 1, 0, 3, 2 })
                {
                    // Interface 3 opens a settings dialog answered with Init Module instead of the
                    // jumper dialog.
                    if (i == 3) rig.Modal(dialog => Press(dialog, "Init Module"));
                    else rig.Modal(jumpersSet);
                    choice.SelectedIndex = i;
                    Assert.Matches(logged[i] + "$", rig.Log);
                    Assert.Equal((INTERFACE)i, device.selectedInterface);
                    // Bytes 14 and 15 of the board's last request are 5 and 8, the same pair the
                    // VDDHV settings window's Init Module sends in the last test.
                    if (i == 3) Assert.Equal(new byte[] { 5, 8 }, rig.Board.LastRequest.Skip(14).Take(2));
                    rig.Click("readAllRegisterButton");
                    Assert.Empty(rig.Dialogs);
                    // "rror" matches both "Error" and "error".
                    Assert.DoesNotContain("rror", rig.Log);
                }

                // A cancelled dialog puts the previous interface back.
                rig.Modal(dialog => dialog.Close());
                // Cancelling the dialog for index 1 sets the combo back to 2 and leaves the device
                // on I2C.
                choice.SelectedIndex = 1;
                Assert.Equal(2, choice.SelectedIndex);
                Assert.Equal(INTERFACE.I2C, device.selectedInterface);
                Assert.False(okBeforeJumpers);
            }
        }

        [Fact]
        public void LogsWithTimeStampsClearsSavesAndShowsAboutThenExits()
        {
            using (FormRig rig = new FormRig())
            {
                // With logging on, the click logs one error line; with logging off, the second
                // click logs nothing. The log then holds the connect line and that one error.
                rig.Click("initSwOwModuleButton");
                rig.Control<CheckBox>("chkbxEnLogging").Checked = false;
                rig.Click("initSwOwModuleButton");
                rig.Control<CheckBox>("chkbxEnLogging").Checked = true;
                string[] lines = rig.Log.Split('\n');
                Assert.Equal(2, lines.Length);
                // The optional AM/PM lets the time stamp match both 12-hour and 24-hour culture
                // formats.
                Assert.Matches(@"^\d{1,2}:\d\d:\d\d( [AP]M)? - Error: Function Disabled$", lines[1]);

                // A Guid in the name keeps separate runs from sharing a file.
                string path = Path.Combine(Path.GetTempPath(), "max40109log" + Guid.NewGuid() + ".txt");
                // Sets the path that the next file dialog will return.
                rig.FileDialog(path);
                rig.Click("btnSaveLog");
                string[] saved = File.ReadAllLines(path);
                File.Delete(path);
                // The saved file holds a title line and one unchecked line, then the log lines
                // exactly as shown.
                Assert.Equal(new[] { "Max40109 Log" }.Concat(lines), saved.Take(1).Concat(saved.Skip(2)));
                Assert.EndsWith(" - Saved log to " + path, rig.Log);
                rig.Click("btnClearlog");
                Assert.Equal("", rig.Log);

                string about = null;
                // Reads the About label and closes the dialog so the click can return.
                rig.Modal(dialog => { about = Find<Label>(dialog).Text; dialog.Close(); });
                rig.Click("aboutToolStripMenuItem");
                Assert.Contains("Version " + BuildInfo.Version, about);

                // Exit disposes the window and removes the bridge control.
                rig.Click("exitToolStripMenuItem");
                Assert.True(rig.Form.IsDisposed);
                Assert.Null(rig.Control<object>("bridge666FTHR"));
            }
        }

        [Fact]
        public void SendCommandAndSerialSettingsWindowsReachTheChip()
        {
            using (FormRig rig = new FormRig())
            {
                rig.Click("sendCommandToolStripMenuItem");
                // The send-command window is opened once; a second menu click leaves the same
                // instance in place.
                Form command = rig.Control<Form>("registerReadWriteForm");
                rig.Click("sendCommandToolStripMenuItem");
                Assert.Same(command, rig.Control<Form>("registerReadWriteForm"));
                // Register 0x1A, with the combo's second entry, gets FFFE written, and a Read
                // after zeroing the box fills it with FFFE again.
                Find<NumericUpDown>(command).Value = 0x1A;
                Find<ComboBox>(command).SelectedIndex = 1;
                TextBox value = Find<TextBox>(command);
                // The result label is picked out as the only label with empty text at this point.
                Label result = Find<Label>(command, l => l.Text == "");
                value.Text = "FFFE";
                Press(command, "Write");
                Assert.Equal("Written", result.Text);
                value.Text = "0";
                Press(command, "Read");
                Assert.Equal(new[] { "FFFE", "Read 0xFFFE" }, new[] { value.Text, result.Text });

                // Another I2C address: nothing answers there until it is set back.
                foreach (int address in new[] { 0x41, 0x40 })
                {
                    // Apply closes Serial Settings. At 0x41 nothing acknowledges, so the read
                    // fails and the bridge error is logged; back at 0x40 the read gives FFFE.
                    rig.Click("serialSettingsToolStripMenuItem");
                    Form settings = rig.Control<Form>("serialSettingsForm");
                    Find<NumericUpDown>(settings).Value = address;
                    Press(settings, "Apply");
                    Assert.True(settings.IsDisposed);
                    Press(command, "Read");
                    Assert.Equal(address == 0x40 ? "Read 0xFFFE" : "Read failed", result.Text);
                }
                Assert.Contains("Bridge error: I2C address 0x41 not acknowledged", rig.Log);
            }
        }

        [Fact]
        public void SoftwareOneWireSettingsInitSequenceAndRegisterAccess()
        {
            using (FormRig rig = new FormRig())
            {
                rig.Click("vDDHV1WireSettingsToolStripMenuItem");
                Form settings = rig.Control<Form>("vddhvOwSettingsForm");
                Press(settings, "Init Module");
                Assert.True(settings.IsDisposed);
                // Init Module in the settings window puts 5, 8, 0, 0, 0, 1, 0, 0 at bytes 14 to 21
                // of the board's last request and closes the window.
                Assert.Equal(new byte[] { 5, 8, 0, 0, 0, 1, 0, 0 }, rig.Board.LastRequest.Skip(14).Take(8));

                rig.Control<NumericUpDown>("AosLsbNumericUpDown").Value = 1;
                rig.Control<NumericUpDown>("highTimeNumericUpDown").Value = 2500;
                rig.Control<NumericUpDown>("lowTimeNumericUpDown").Value = 1200;
                rig.Click("initSequenceButton");
                // The high time 2500 and low time 1200 appear as 25 and 12, that is in units of
                // 100, after the AOS LSB value 1.
                Assert.Equal(new byte[] { 5, 9, 0, 1, 25, 12 }, rig.Board.LastRequest.Skip(14).Take(6));
                Assert.EndsWith(" - VDDHV 1-Wire init sequence sent", rig.Log);

                rig.Control<NumericUpDown>("SwOwWriteAddrNumericUpDown").Value = 0x1E;
                rig.Control<TextBox>("SwOwWriteDataTextBox").Text = "5";
                rig.Click("swOWWriteDataButton");
                // The log wording "writed" and "readed" is matched as it stands, with the value as
                // two hex digits and the address as 0x1E.
                Assert.EndsWith(" - 05 writed to 0x1E", rig.Log);
                rig.Control<NumericUpDown>("SwOwReadAddrNumericUpDown").Value = 0x1E;
                rig.Click("swOWReadDataButton");
                Assert.Equal("0x05", rig.Control<TextBox>("SwOwReadDataTextBox").Text);
                Assert.EndsWith(" - 05readed from 0x1E", rig.Log);

                // A failed write leaves the read box as it was.
                rig.Board.Stop();
                // Waits until the bridge control is gone, so the write below meets a lost link.
                Assert.True(rig.WaitFor(() => rig.Control<object>("bridge666FTHR") == null));
                rig.Click("swOWWriteDataButton");
                Assert.EndsWith(" - failed", rig.Log);
                Assert.Equal("0x05", rig.Control<TextBox>("SwOwReadDataTextBox").Text);
            }
        }
    }
}
