/*
 * Drives the evaluation form's scope display, the device's MTP settings and coefficients,
 * single-wire register access and saving calibration coefficients to a file. The scope timer plots
 * up to four sample-history arrays, using dataValueCounter as the count of samples held and
 * updated_sample_cnt as the count already drawn; the clear button resets the counter so the timer
 * stops plotting until samples arrive again. The MTP read, write and burn handlers share one field
 * layout: read splits each 16-bit word into form controls, while write and burn pack the same
 * controls back into words in the same order. Every device handler goes through selectedDevice.
 */
using MaximStyle;
using Ixvotix.PlotLab;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MAX40109
{
    public partial class FormMax40109 : Form
    {
        /// <summary>
        /// On each timer tick, redraws the four scope channels from the sample histories: a checked
        /// series gets a window of its history and an unchecked one is cleared. It first chooses
        /// the x-axis maximum, then how many samples to show and where the window starts.
        /// </summary>
        private void scopeRefreshTimer_Tick(object sender, EventArgs e)
        {
            // Skips the redraw when no samples exist or when no sample has arrived since the last
            // redraw; the second test relies on updated_sample_cnt being set at the end of this
            // method.
            if (dataValueCounter == 0 || (updated_sample_cnt == dataValueCounter))
            {
                return;                                           //do not update scope if insufficient data samples | no new data sample available since last update
            }
            //set to autoscale y axis based on autoscale checkbox
            if (autoScale_Checkbox.Checked)
            {
                scope_Scope.YAxis.AutoScaling.EnabledMin = true;
                scope_Scope.YAxis.AutoScaling.EnabledMax = true;
            }
            else
            {
                scope_Scope.YAxis.AutoScaling.EnabledMin = false;
                scope_Scope.YAxis.AutoScaling.EnabledMax = false;
            }

            // Takes the point count from the first non-empty channel, in order 0 to 3; channels
            // can be cleared by their checkboxes, so channel 0 alone may read 0. If all four are
            // empty the count stays 0.
            UInt32 channelDataCount = Convert.ToUInt32(scope_Scope.Channels[0].Data.GetSize());
            if(channelDataCount == 0)
            {
                channelDataCount = Convert.ToUInt32(scope_Scope.Channels[1].Data.GetSize());
                if(channelDataCount == 0)
                {
                    channelDataCount = Convert.ToUInt32(scope_Scope.Channels[2].Data.GetSize());
                    if(channelDataCount == 0)
                    {
                        channelDataCount = Convert.ToUInt32(scope_Scope.Channels[3].Data.GetSize());
                    }
                }
            }

            // The chosen screen width in samples; text that is not an integer throws here.
            int noOfSamples = Convert.ToInt32(cbNumSamples.Text);
            // Example: with 50 points on screen and dataValueCounter at 60, the axis ends at 60;
            // once a channel holds 128 or more points, the axis ends at the last index it holds.
            if (channelDataCount < 128)                      //fewer than 128 samples shown: x axis follows the sample counter
            {
                scope_Scope.XAxis.Max.DataValue = dataValueCounter;
                scope_Scope.XAxis.Max.Value = dataValueCounter;
                scope_Scope.XAxis.Max.Tick.Value = dataValueCounter;
            }
            else
            {                                           //x axis follows the number of samples held by the channel
                scope_Scope.XAxis.Max.DataValue = (channelDataCount - 1);
                scope_Scope.XAxis.Max.Value = (channelDataCount - 1);
                scope_Scope.XAxis.Max.Tick.Value = (channelDataCount - 1);
            }
            // The test uses the points a channel already held from the previous tick, not the new
            // counter, so the display switches to a fixed-width window one tick after enough
            // samples exist.
            if (channelDataCount >= noOfSamples)//full screen of data
            {
                
                // Once the counter has passed MAX_SAMPLES, the window is the last noOfSamples
                // entries of each history, starting at MAX_SAMPLES - noOfSamples.
                if (dataValueCounter > MAX_SAMPLES) // buffer filled at least once
                {
                    if (cTempCheckBox.Checked)
                    {
                        scope_Scope.Channels[0].Data.SetYData(MAX40109_C_temperature_sample_history, Convert.ToUInt32(MAX_SAMPLES - noOfSamples), (uint)noOfSamples);   //extract full screen of data from buffer for C_temperature and update graph with gathered data
                    }
                    else
                    {
                        scope_Scope.Channels[0].Data.Clear();
                    }
                    if (cPressCheckBox.Checked)
                    {
                        scope_Scope.Channels[1].Data.SetYData(MAX40109_C_pressure_sample_history, Convert.ToUInt32(MAX_SAMPLES - noOfSamples), (uint)noOfSamples);   //extract full screen of data from buffer for C_pressure and update graph with gathered data
                    }
                    else
                    {
                        scope_Scope.Channels[1].Data.Clear();
                    }
                    if (ucTempCheckBox.Checked)
                    {
                        scope_Scope.Channels[2].Data.SetYData(MAX40109_UC_temperature_sample_history, Convert.ToUInt32(MAX_SAMPLES - noOfSamples), (uint)noOfSamples);   //extract full screen of data from buffer for U_temperature and update graph with gathered data
                    }
                    else
                    {
                        scope_Scope.Channels[2].Data.Clear();
                    }
                    if (ucPressCheckBox.Checked)
                    {
                        scope_Scope.Channels[3].Data.SetYData(MAX40109_UC_pressure_sample_history, Convert.ToUInt32(MAX_SAMPLES - noOfSamples), (uint)noOfSamples);   //extract full screen of data from buffer for U_pressure and update graph with gathered data
                    }
                    else
                    {
                        scope_Scope.Channels[3].Data.Clear();
                    }
                }
                else
                {
                    // Before the counter passes MAX_SAMPLES, the window ends at the newest sample.
                    // Example: dataValueCounter 800 and noOfSamples 500 give start 300 and count
                    // 500, which covers indices 300 to 799.
                    if (cTempCheckBox.Checked)
                    {
                        scope_Scope.Channels[0].Data.SetYData(MAX40109_C_temperature_sample_history, Convert.ToUInt32(dataValueCounter - noOfSamples), (uint)noOfSamples);   //extract full screen of data from buffer for C_temperature and update graph with gathered data
                    }
                    else
                    {
                        scope_Scope.Channels[0].Data.Clear();
                    }
                    if (cPressCheckBox.Checked)
                    {
                        scope_Scope.Channels[1].Data.SetYData(MAX40109_C_pressure_sample_history, Convert.ToUInt32(dataValueCounter - noOfSamples), (uint)noOfSamples);   //extract full screen of data from buffer for C_pressure and update graph with gathered data
                    }
                    else
                    {
                        scope_Scope.Channels[1].Data.Clear();
                    }
                    if (ucTempCheckBox.Checked)
                    {
                        scope_Scope.Channels[2].Data.SetYData(MAX40109_UC_temperature_sample_history, Convert.ToUInt32(dataValueCounter - noOfSamples), (uint)noOfSamples);   //extract full screen of data from buffer for U_temperature and update graph with gathered data
                    }
                    else
                    {
                        scope_Scope.Channels[2].Data.Clear();
                    }
                    if (ucPressCheckBox.Checked)
                    {
                        scope_Scope.Channels[3].Data.SetYData(MAX40109_UC_pressure_sample_history, Convert.ToUInt32(dataValueCounter - noOfSamples), (uint)noOfSamples);   //extract full screen of data from buffer for U_pressure and update graph with gathered data
                    }
                    else
                    {
                        scope_Scope.Channels[3].Data.Clear();
                    }
                }
            }
            else
            {
                // Below a full screen, every sample from index 0 up to the counter is drawn.
                if (cTempCheckBox.Checked)
                {
                    scope_Scope.Channels[0].Data.SetYData(MAX40109_C_temperature_sample_history, 0, dataValueCounter);                                                    //extract less than a full screen of data from buffer and update graph with gathered data for C_temperature
                }
                else
                {
                    scope_Scope.Channels[0].Data.Clear();
                }
                if (cPressCheckBox.Checked)
                {
                    scope_Scope.Channels[1].Data.SetYData(MAX40109_C_pressure_sample_history, 0, dataValueCounter);                                                    //extract less than a full screen of data from buffer and update graph with gathered data for C_pressure
                }
                else
                {
                    scope_Scope.Channels[1].Data.Clear();
                }
                if (ucTempCheckBox.Checked)
                {
                    scope_Scope.Channels[2].Data.SetYData(MAX40109_UC_temperature_sample_history, 0, dataValueCounter);                                                //extract less than a full screen of data from buffer and update graph with gathered data for U_temperature
                }
                else
                {
                    scope_Scope.Channels[2].Data.Clear();
                }
                if (ucPressCheckBox.Checked)
                {
                    scope_Scope.Channels[3].Data.SetYData(MAX40109_UC_pressure_sample_history, 0, dataValueCounter);                                                    //extract less than a full screen of data from buffer and update graph with gathered data for U_pressure
                }
                else
                {
                    scope_Scope.Channels[3].Data.Clear();
                }
            }
            // The label shows read_call_cnt, which is a separate counter from dataValueCounter.
            exportRichTextBox.Text = read_call_cnt.ToString() + " Samples";
            // Records what was drawn so that the next tick returns early unless dataValueCounter
            // has changed.
            updated_sample_cnt = dataValueCounter;
        }

        /// <summary>
        /// Maps the refresh-rate selection to a timer period: index 0 gives 100 ms, index 1 gives
        /// 40 ms, and any other index gives 20 ms.
        /// </summary>
        private void refreshRateComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (refreshRateComboBox.SelectedIndex == 0)
            {
                scopeRefreshTimer.Interval = 100;                           //medium (default) - 100ms
            }
            else if (refreshRateComboBox.SelectedIndex == 1)
            {
                scopeRefreshTimer.Interval = 40;                            //High - 40 ms
            }
            else
            {
                scopeRefreshTimer.Interval = 20;                            //Very High - 20ms
            }
            // Keeps the scope's own refresh interval equal to the timer period so that both redraw
            // at the same rate.
            scope_Scope.RefreshInterval = (UInt32)scopeRefreshTimer.Interval;
        }

        /// <summary>
        /// Programs the 20 coefficient registers (groups k, h, g, n, m with four each) into MTP.
        /// Each 32-bit value is split into two 16-bit words at consecutive data indices. The first
        /// failed write stops the burn.
        /// </summary>
        private void burnConfigButton_Click(object sender, EventArgs e)
        {
            try
            {
                string[] firstRegTextBoxNames = new string[5] { "k0RegTextBox", "h0RegTextBox", "g0RegTextBox", "n0RegTextBox", "m0RegTextBox" }; //first register text box of each coefficient group
                string regTextBoxName;
                // Running MTP data index: each register uses two indices, so the 20 registers fill
                // indices 0 to 39 in group order.
                byte mtpDataCounter = 0;
                if (selectedDevice == null)
                {
                    return;
                }

                // The group order and the register order inside each group set the MTP index of
                // every register, so reordering them moves the data.
                for (int i = 0; i < 5; i++)     //for all k0...k3 | h0-h3 | g0-g3 | n0-n3 | m0-m3
                {
                    regTextBoxName = firstRegTextBoxNames[i];
                    for (int j = 0; j < 4; j++) //for each register of the group
                    {
                        // Looks up the current box by name. The name starts at the group's 0 box
                        // and is advanced by replacing the digit, so k0 becomes k1, then k2, then
                        // k3.
                        TextBox currentRegTextBox = this.Controls.Find(regTextBoxName, true)[0] as TextBox;
                        if (currentRegTextBox == null)
                        {
                            regTextBoxName = regTextBoxName.Replace(j.ToString(), (j + 1).ToString());
                            continue;
                        }

                        // Replacing "0x" with "00" lets the hex parser accept prefixed text:
                        // "0x1A2B" parses as "001A2B", which gives 0x1A2B.
                        int mtpValue = int.Parse(currentRegTextBox.Text.ToString().Replace("0x", "00").Replace("0X", "00"), System.Globalization.NumberStyles.HexNumber);     //accepts a 0x prefix

                        // The non-short-circuit & makes all six writes run even if an earlier one
                        // fails. The lower word goes to the even index and the upper word to the
                        // next index. Example: 0x12345678 writes 0x5678 and then 0x1234, each
                        // followed by a program command.
                        if (selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_ADDR, mtpDataCounter++) &                          //data index, lower word
                            selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_DATA0, (ushort)(mtpValue & 0xffff)) &              //lower 16 bits
                            selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_CONTROL, MAX40109_Device.MTP_PROGRAM) &                             //program command
                            selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_ADDR, mtpDataCounter++) &                         //data index, upper word
                            selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_DATA0, (ushort)((mtpValue >> 16) & 0xffff)) &      //upper 16 bits
                            selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_CONTROL, MAX40109_Device.MTP_PROGRAM))                              //program command
                        {
                            // Moves the name to the next box in the group after a successful
                            // program.
                            regTextBoxName = regTextBoxName.Replace(j.ToString(), (j + 1).ToString());
                            continue;
                        }
                        else
                            MessageBox.Show("Error while programming MPT");
                        // Reached only after a failed write sequence, so later registers are not
                        // programmed.
                        return;
                    }
                }
            }
            catch (Exception)
            {
                // A box whose text is not hex ends the burn the same way.
                MessageBox.Show("Error while programming MPT");
            }
        }

        /// <summary>
        /// Sends the single-wire init sequence with two offset bytes and the high and low times
        /// taken from the form.
        /// </summary>
        private void initSequenceButton_Click(object sender, EventArgs e)
        {
            byte aosmsb = (byte)AosMsbNumericUpDown.Value;
            byte aoslsb = (byte)AosLsbNumericUpDown.Value;
            // The times are integer-divided by 100 before being sent as bytes: 250 becomes 2 and
            // 99 becomes 0.
            int highTime = (int)highTimeNumericUpDown.Value / 100;
            int lowTime = (int)lowTimeNumericUpDown.Value / 100;
            selectedDevice.sw_ow_initSequence(aosmsb, aoslsb, (byte)highTime, (byte)lowTime);
        }

        /// <summary>
        /// The only action is logging that the function is disabled; the port, pin and speed
        /// selections are not used.
        /// </summary>
        private void initSwOwModuleButton_Click(object sender, EventArgs e)
        {
            AddTextToStatusLog("Error: Function Disabled");
        }

        /// <summary>
        /// Reads one byte from the chosen single-wire register. It shows the byte as 0xNN on
        /// success and clears the box on failure.
        /// </summary>
        private void swOWReadDataButton_Click(object sender, EventArgs e)
        {
            byte readData;
            byte readAddr = (byte)SwOwReadAddrNumericUpDown.Value;
            // The numeric address is cast directly to the RAM enum, so any value 0 to 255 is
            // passed through even when it names no enum member.
            if (selectedDevice.SwOwReadData((MAX40109_Device.RAM)readAddr, out readData))
            {
                SwOwReadDataTextBox.Text = "0x" + readData.ToString("X2");
                AddTextToStatusLog(readData.ToString("X2") + "readed from 0x" + readAddr.ToString("X2"));
            }
            else
            {
                SwOwReadDataTextBox.Text = "";
                AddTextToStatusLog("failed");
            }
        }

        /// <summary>
        /// Writes one byte to the chosen single-wire register and logs the result.
        /// </summary>
        private void swOWWriteDataButton_Click(object sender, EventArgs e)
        {
            byte writeAddr = (byte)SwOwWriteAddrNumericUpDown.Value;
            // The data box is parsed as a decimal integer, not hex, and text that does not parse
            // throws here.
            int writeDataInt = int.Parse(SwOwWriteDataTextBox.Text, System.Globalization.NumberStyles.Integer);
            // The (byte) cast keeps only the low 8 bits: 300 is sent as 0x2C.
            if (selectedDevice.SwOwWriteData((MAX40109_Device.RAM)writeAddr, (byte)writeDataInt))
            {
                AddTextToStatusLog(writeDataInt.ToString("X2") + " writed to 0x" + writeAddr.ToString("X2"));
            }
            else
            {
                AddTextToStatusLog("failed");
            }
        }

        /// <summary>
        /// Opens the supply and single-wire settings window only when the kit is connected.
        /// </summary>
        private void vDDHV1WireSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!isConnected())
            {
                AddTextToStatusLog("EV Kit not found.");
                return;
            }
            // Allows only one settings window: a new one is created only when none exists or the
            // previous one has been disposed.
            if (vddhvOwSettingsForm != null && !vddhvOwSettingsForm.IsDisposed)
                return;
            vddhvOwSettingsForm = new VddhvOwSettings(selectedDevice, this);
            vddhvOwSettingsForm.Show();
        }
        private void autoScale_Checkbox_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void scopeGroupBox_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads nine MTP configuration words in a fixed order and decodes each into its form
        /// controls. A failed read logs the address and stops, and controls already filled keep
        /// their new values.
        /// </summary>
        private void MtpConfigReadButton_Click(object sender, EventArgs e)
        {
            byte address;
            if (!isConnected())
            {
                AddTextToStatusLog("EV Kit not found.");
                return;
            }

            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {
                ushort regVal;
                // The address is kept as a byte so that the failure message can show it in hex.
                address = (byte)MAX40109_Device.MTP.CONFIG_MTP;
                if (!(selectedDevice.MtpRead(MAX40109_Device.MTP.CONFIG_MTP, out regVal)))
                {
                    AddTextToStatusLog("MTP, Read from 0x" + address.ToString("X2") + " failed");
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }
                // CONFIG_MTP layout: bit 15 lock, bit 14 ZPO enable, bit 13 sensor polarity, bits
                // 12 to 9 analog output stage (0 to 15).
                MtpLockCheckBox.Checked = (regVal & 0x8000) == 0x8000;
                ZpoEnabledCheckBox.Checked = (regVal & 0x4000) == 0x4000;
                sensorPolarityCheckBox.Checked = (regVal & 0x2000) == 0x2000;
                analogOutputStageNumericUpDown.Value = (regVal & 0x1E00) >> 9;

                address = (byte)MAX40109_Device.MTP.MISCELLANEOUS;
                if (!(selectedDevice.MtpRead(MAX40109_Device.MTP.MISCELLANEOUS, out regVal)))
                {
                    AddTextToStatusLog("MTP, Read from 0x" + address.ToString("X2") + " failed");
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }
                // MISCELLANEOUS layout: bits 14 to 13 voltage divider, bits 12 to 10 temperature
                // mode, bits 9 to 7 bridge drive, and bits 2 to 0 bridge drive current; each field
                // becomes a combo-box index.
                MtpMiscVoltageDividerComboBox.SelectedIndex = (regVal & 0x6000) >> 13;
                MtpMiscTempModeComboBox.SelectedIndex = (regVal & 0x1C00) >> 10;
                MtpMiscBridgeDriveComboBox.SelectedIndex = (regVal & 0x380) >> 7;
                // The temperature sample-rate index is bit 3 alone and the pressure rate is bits 6
                // to 4. Example: a word with low bits 0x58 gives temperature index 1 and pressure
                // index 5.
                MtpMiscAdcTempSampleRateComboBox.SelectedIndex = ((regVal & 0x78) >> 3) & 0x01;
                MtpMiscAdcPressSampleRateComboBox.SelectedIndex = (regVal & 0x78) >> 4;
                MtpMiscBridgeDriveCurComboBox.SelectedIndex = regVal & 0x07;

                address = (byte)MAX40109_Device.MTP.DIAGNOSTIC_RANGE;
                if (!(selectedDevice.MtpRead(MAX40109_Device.MTP.DIAGNOSTIC_RANGE, out regVal)))
                {
                    AddTextToStatusLog("MTP, Read from 0x" + address.ToString("X2") + " failed");
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }
                // DIAGNOSTIC_RANGE: bit 8 enable, bits 7 to 4 upper field, bits 3 to 0 lower
                // field.
                MtpDiagEnableCheckBox.Checked = (regVal & 0x100) == 0x100;
                MtpDiagUpperBitsNumericUpDown.Value = (regVal & 0xF0) >> 4;
                MtpDiagLowerBitsNumericUpDown.Value = (regVal & 0x0F);

                address = (byte)MAX40109_Device.MTP.CLIPPING_THRESHOLD;
                if (!(selectedDevice.MtpRead(MAX40109_Device.MTP.CLIPPING_THRESHOLD, out regVal)))
                {
                    AddTextToStatusLog("MTP, Read from 0x" + address.ToString("X2") + " failed");
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }
                // CLIPPING_THRESHOLD: bit 10 enable, bits 9 to 5 upper field, bits 4 to 0 lower
                // field.
                MtpClipThresholdEnableCheckBox.Checked = (regVal & 0x400) == 0x400;
                MtpClippingUpperBitsNumericUpDown.Value = (regVal & 0x3E0) >> 5;
                MtpClippingLowerBitsNumericUpDown.Value = (regVal & 0x1F);

                address = (byte)MAX40109_Device.MTP.PRESSURE_THRESOLD;
                if (!(selectedDevice.MtpRead(MAX40109_Device.MTP.PRESSURE_THRESOLD, out regVal)))
                {
                    AddTextToStatusLog("MTP, Read from 0x" + address.ToString("X2") + " failed");
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }
                // PRESSURE_THRESOLD: the high byte is the primary threshold and the low byte is
                // the hysteresis.
                MtpPressPrimaryThresholdNumericUpDown.Value = (regVal & 0xFF00) >> 8;
                MtpPresshysteresisThresholdNumericUpDown.Value = (regVal & 0xFF);


                address = (byte)MAX40109_Device.MTP.DIAG_DATA3;
                if (!(selectedDevice.MtpRead(MAX40109_Device.MTP.DIAG_DATA3, out regVal)))
                {
                    AddTextToStatusLog("MTP, Read from 0x" + address.ToString("X2") + " failed");
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }
                // DIAG_DATA3 to DIAG_DATA0 share one split: the high byte is the "over" limit and
                // the low byte is the "under" limit.
                MtpDiagOverVoltDriveNumericUpDown.Value = (regVal & 0xFF00) >> 8;
                MtpDiagUnderVoltDriveNumericUpDown.Value = (regVal & 0xFF);

                address = (byte)MAX40109_Device.MTP.DIAG_DATA2;
                if (!(selectedDevice.MtpRead(MAX40109_Device.MTP.DIAG_DATA2, out regVal)))
                {
                    AddTextToStatusLog("MTP, Read from 0x" + address.ToString("X2") + " failed");
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }
                MtpDiagOverVoltTempNumericUpDown.Value = (regVal & 0xFF00) >> 8;
                MtpDiagUnderVoltTempNumericUpDown.Value = (regVal & 0xFF);

                address = (byte)MAX40109_Device.MTP.DIAG_DATA1;
                if (!(selectedDevice.MtpRead(MAX40109_Device.MTP.DIAG_DATA1, out regVal)))
                {
                    AddTextToStatusLog("MTP, Read from 0x" + address.ToString("X2") + " failed");
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }
                MtpDiagOverPressMinusNumericUpDown.Value = (regVal & 0xFF00) >> 8;
                MtpDiagUnderPressMinusNumericUpDown.Value = (regVal & 0xFF);

                address = (byte)MAX40109_Device.MTP.DIAG_DATA0;
                if (!(selectedDevice.MtpRead(MAX40109_Device.MTP.DIAG_DATA0, out regVal)))
                {
                    AddTextToStatusLog("MTP, Read from 0x" + address.ToString("X2") + " failed");
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }
                MtpDiagOverPressPlusNumericUpDown.Value = (regVal & 0xFF00) >> 8;
                MtpDiagUnderPressPlusNumericUpDown.Value = (regVal & 0xFF);
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // A decoded value outside a control's allowed range also throws and ends up here,
                // so the read stops at that word.
                MessageBox.Show("Exception occured while reading from device MTP. Please try again\nException trace: " + ex.ToString());
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Packs the form controls into the same nine words that the read handler decodes and
        /// writes each to MTP in the same order. A rejected write returns with no message, and
        /// later words are not written.
        /// </summary>
        private void MtpConfigWriteButton_Click(object sender, EventArgs e)
        {
            if (!isConnected())
            {
                AddTextToStatusLog("EV Kit not found.");
                return;
            }
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                int data = 0x0000_0000;
                // Example: lock on, ZPO off, polarity on and output stage 5 give 0x8000 | 0x2000 |
                // 0x0A00 = 0xAA00.
                data |= MtpLockCheckBox.Checked ? 0x8000 : 0x0000;
                data |= ZpoEnabledCheckBox.Checked ? 0x4000 : 0x0000;
                data |= sensorPolarityCheckBox.Checked ? 0x2000 : 0x0000;
                data |= ((int)analogOutputStageNumericUpDown.Value << 9);
                // The cast to ushort keeps the low 16 bits of the packed value.
                if (!selectedDevice.MtpWrite(MAX40109_Device.MTP.CONFIG_MTP, (ushort)data))
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }

                // The fields are placed at the same bit positions that the read handler extracts.
                data = 0x0000;
                data |= (MtpMiscVoltageDividerComboBox.SelectedIndex << 13);
                data |= (MtpMiscTempModeComboBox.SelectedIndex << 10);
                data |= (MtpMiscBridgeDriveComboBox.SelectedIndex << 7);
                // The temperature index is shifted to bit 3 and the pressure index to bit 4, so a
                // temperature index above 1 sets bits that the pressure field also uses.
                data |= (MtpMiscAdcTempSampleRateComboBox.SelectedIndex << 3);
                data |= (MtpMiscAdcPressSampleRateComboBox.SelectedIndex << 4);
                data |= MtpMiscBridgeDriveCurComboBox.SelectedIndex;
                if (!selectedDevice.MtpWrite(MAX40109_Device.MTP.MISCELLANEOUS, (UInt16)data))
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }

                // Enable at bit 8, upper field at bits 7 to 4, lower field at bits 3 to 0.
                data = 0x0000;
                data |= MtpDiagEnableCheckBox.Checked ? 0x0100 : 0x0000;
                data |= ((int)MtpDiagUpperBitsNumericUpDown.Value << 4);
                data |= (int)MtpDiagLowerBitsNumericUpDown.Value;
                if (!selectedDevice.MtpWrite(MAX40109_Device.MTP.DIAGNOSTIC_RANGE, (ushort)data))
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }


                // Enable at bit 10, upper field at bits 9 to 5, lower field at bits 4 to 0.
                data = 0x0000;
                data |= MtpClipThresholdEnableCheckBox.Checked ? 0x0400 : 0x0000;
                data |= ((int)MtpClippingUpperBitsNumericUpDown.Value << 5);
                data |= (int)MtpClippingLowerBitsNumericUpDown.Value;
                if (!selectedDevice.MtpWrite(MAX40109_Device.MTP.CLIPPING_THRESHOLD, (ushort)data))
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }


                // The primary threshold goes in the high byte and the hysteresis in the low byte.
                data = 0x0000;
                data |= ((int)MtpPressPrimaryThresholdNumericUpDown.Value << 8);
                data |= (int)MtpPresshysteresisThresholdNumericUpDown.Value;
                if (!selectedDevice.MtpWrite(MAX40109_Device.MTP.PRESSURE_THRESOLD, (ushort)data))
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }


                // Each DIAG_DATA word puts its "over" value in the high byte and its "under" value
                // in the low byte.
                data = 0x0000;
                data |= ((int)MtpDiagOverVoltDriveNumericUpDown.Value << 8);
                data |= (int)MtpDiagUnderVoltDriveNumericUpDown.Value;
                if (!selectedDevice.MtpWrite(MAX40109_Device.MTP.DIAG_DATA3, (ushort)data))
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }


                data = 0x0000;
                data |= ((int)MtpDiagOverVoltTempNumericUpDown.Value << 8);
                data |= (int)MtpDiagUnderVoltTempNumericUpDown.Value;
                if (!selectedDevice.MtpWrite(MAX40109_Device.MTP.DIAG_DATA2, (ushort)data))
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }

                data = 0x0000;
                data |= ((int)MtpDiagOverPressMinusNumericUpDown.Value << 8);
                data |= (int)MtpDiagUnderPressMinusNumericUpDown.Value;
                if (!selectedDevice.MtpWrite(MAX40109_Device.MTP.DIAG_DATA1, (ushort)data))
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }


                data = 0x0000;
                data |= ((int)MtpDiagOverPressPlusNumericUpDown.Value << 8);
                data |= (int)MtpDiagUnderPressPlusNumericUpDown.Value;
                if (!selectedDevice.MtpWrite(MAX40109_Device.MTP.DIAG_DATA0, (ushort)data))
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }

                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception occured while writing to device MTP. Please try again\nException trace: " + ex.ToString());
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds the same nine words as the write handler but sends each through MtpBurn. The
        /// first rejected burn returns with no message and leaves the later words unburned.
        /// </summary>
        private void MtpConfigBurnButton_Click(object sender, EventArgs e)
        {
            if (!isConnected())
            {
                AddTextToStatusLog("EV Kit not found.");
                return;
            }
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                int data = 0x0000;
                data |= MtpLockCheckBox.Checked ? 0x8000 : 0x0000;
                data |= ZpoEnabledCheckBox.Checked ? 0x4000 : 0x0000;
                data |= sensorPolarityCheckBox.Checked ? 0x2000 : 0x0000;
                data |= ((int)analogOutputStageNumericUpDown.Value << 9);
                // Same packing as the write path; only the device call differs.
                if (!selectedDevice.MtpBurn(MAX40109_Device.MTP.CONFIG_MTP, (ushort)data))
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }


                data = 0x0000;
                data |= (MtpMiscVoltageDividerComboBox.SelectedIndex << 13);
                data |= (MtpMiscTempModeComboBox.SelectedIndex << 10);
                data |= (MtpMiscBridgeDriveComboBox.SelectedIndex << 7);
                data |= (MtpMiscAdcTempSampleRateComboBox.SelectedIndex << 3);
                data |= (MtpMiscAdcPressSampleRateComboBox.SelectedIndex << 4);
                data |= MtpMiscBridgeDriveCurComboBox.SelectedIndex;
                if (!selectedDevice.MtpBurn(MAX40109_Device.MTP.MISCELLANEOUS, (UInt16)data))
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }

                data = 0x0000;
                data |= MtpDiagEnableCheckBox.Checked ? 0x0100 : 0x0000;
                data |= ((int)MtpDiagUpperBitsNumericUpDown.Value << 4);
                data |= (int)MtpDiagLowerBitsNumericUpDown.Value;
                if (!selectedDevice.MtpBurn(MAX40109_Device.MTP.DIAGNOSTIC_RANGE, (ushort)data))
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }


                data = 0x0000;
                data |= MtpClipThresholdEnableCheckBox.Checked ? 0x0400 : 0x0000;
                data |= ((int)MtpClippingUpperBitsNumericUpDown.Value << 5);
                data |= (int)MtpClippingLowerBitsNumericUpDown.Value;
                if (!selectedDevice.MtpBurn(MAX40109_Device.MTP.CLIPPING_THRESHOLD, (ushort)data))
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }


                data = 0x0000;
                data |= ((int)MtpPressPrimaryThresholdNumericUpDown.Value << 8);
                data |= (int)MtpPresshysteresisThresholdNumericUpDown.Value;
                if (!selectedDevice.MtpBurn(MAX40109_Device.MTP.PRESSURE_THRESOLD, (ushort)data))
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }


                data = 0x0000;
                data |= ((int)MtpDiagOverVoltDriveNumericUpDown.Value << 8);
                data |= (int)MtpDiagUnderVoltDriveNumericUpDown.Value;
                if (!selectedDevice.MtpBurn(MAX40109_Device.MTP.DIAG_DATA3, (ushort)data))
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }


                data = 0x0000;
                data |= ((int)MtpDiagOverVoltTempNumericUpDown.Value << 8);
                data |= (int)MtpDiagUnderVoltTempNumericUpDown.Value;
                if (!selectedDevice.MtpBurn(MAX40109_Device.MTP.DIAG_DATA2, (ushort)data))
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }

                data = 0x0000;
                data |= ((int)MtpDiagOverPressMinusNumericUpDown.Value << 8);
                data |= (int)MtpDiagUnderPressMinusNumericUpDown.Value;
                if (!selectedDevice.MtpBurn(MAX40109_Device.MTP.DIAG_DATA1, (ushort)data))
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }


                data = 0x0000;
                data |= ((int)MtpDiagOverPressPlusNumericUpDown.Value << 8);
                data |= (int)MtpDiagUnderPressPlusNumericUpDown.Value;
                if (!selectedDevice.MtpBurn(MAX40109_Device.MTP.DIAG_DATA0, (ushort)data))
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception occured while burning to device MTP. Please try again\nException trace: " + ex.ToString());
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Empties the scope and resets the sample counters shown by the label.
        /// </summary>
        private void clearScopeButton_Click(object sender, EventArgs e)
        {
            read_call_cnt = 0;
            // With the counter at 0, every timer tick returns early until new samples raise it.
            dataValueCounter = 0;
            for (int i = 0; i < scope_Scope.Channels.Count; i++)
            {
                scope_Scope.Channels[i].Data.Clear();
            }
            exportRichTextBox.Text = read_call_cnt.ToString() + " Samples";
        }

        /// <summary>
        /// Writes the 20 coefficient boxes to a CSV file: a title line, a "Reg,Value" header, then
        /// one row per box in k, h, g, n, m order with indices 0 to 3.
        /// </summary>
        private void calibrationSaveToFileButton_Click(object sender, EventArgs e)
        {
            string title, fileName;

            string [] coefNames = new string [5]{ "k", "h", "g", "n", "m" };
            string regTextBoxName;
            TextBox currentRegTextBox;


            TextWriter tw = null;
            title = "MAX40109Calibration";
            fileName = "MAX40109_Calibration.csv";
            try
            {
                ClassFileIO classFileIO = new ClassFileIO();
                // Only a default; the dialog's out parameter overwrites it.
                string savePath = Directory.GetCurrentDirectory() + fileName;
                // savePath is replaced by the path chosen in the dialog. If the dialog is cancelled,
                // no file is created.
                DialogResult dialogResult = classFileIO.ShowDialogGetSaveFileName(out savePath, "Comma Seperated Values |*.CSV");
                if (dialogResult != DialogResult.OK)
                    return;

                // Creates the file or truncates an existing one at the chosen path.
                tw = File.CreateText(savePath);
                tw.WriteLine(title);
                tw.Flush();
                tw.WriteLine("Reg,Value");
                for (int i = 0; i < 5; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        // Builds names such as "k0RegTextBox", and the same name is written as the
                        // row label, for example "k0RegTextBox,0x1234".
                        regTextBoxName = coefNames[i];
                        regTextBoxName += j.ToString();
                        regTextBoxName += "RegTextBox";
                        // Searches all nested controls for the box; the row is written only when
                        // the box is found.
                        currentRegTextBox = this.Controls.Find(regTextBoxName, true)[0] as TextBox;
                        if (currentRegTextBox == null)
                        {
                            try
                            {
                                AddTextToStatusLog("register text box not found!");
                                continue;
                            }
                            catch (Exception ex) { continue; }
                        }
                        tw.Flush();
                        if (currentRegTextBox != null)
                            tw.WriteLine(regTextBoxName + "," + currentRegTextBox.Text);
                    }
                }
                // Closing the writer flushes the remaining rows before success is logged.
                tw.Close();
                AddTextToStatusLog("Saved Calibration to " + savePath);
            }
            catch (IOException ex)
            {
                // On an I/O error the writer is closed if it was opened, and the error text is
                // shown.
                if (tw != null)
                    tw.Close();
                MessageBox.Show(ex.Message);
            }
        }
    }
}
