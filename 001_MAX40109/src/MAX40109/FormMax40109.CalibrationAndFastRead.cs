/*
 * Reads and sets the ADC sample-rate and digital-filter fields. It also edits calibration
 * coefficients, moves them to and from MTP memory, and runs a polling loop of batched I2C reads.
 * Each coefficient has a float box (…CoefTextBox) and a hex box (…RegTextBox). Editing one box
 * rewrites its partner and two rows of PMtpTabDataGridView, then rebuilds the equation text.
 * Calibration write and read walk five families (k, h, g, n, m) times four indexes, each as two
 * 16-bit MTP words at a running offset. Several handlers keep their state in button text ("Start",
 * "Stop", "Read Once"), so that text must stay exactly as written.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

using LookAndFeel;

using FenriTra;

namespace MAX40109
{
    public partial class FormMax40109 : Form
    {
        /// <summary>
        /// Switches the ADC read button between continuous mode ("Start") and single-shot mode
        /// ("Read Once"). Other handlers test that text to decide what a click does.
        /// </summary>
        private void adcReadContCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (adcReadContCheckBox.Checked)
            {
                // Continuous mode starts from the first period entry each time it is turned on.
                adcReadPeriodComboBox.SelectedIndex = 0;

                adcReadPeriodComboBox.Enabled = true;
                adcContReadButton.Text = "Start";
            }
            else
            {
                // The click handler is called while the text still reads "Stop", so it sees a
                // running read and handles it before the label becomes "Read Once".
                if (adcContReadButton.Text == "Stop")
                    adcContReadButton_Click(null, null);

                adcContReadButton.Text = "Read Once";
                adcReadPeriodComboBox.Enabled = false;
            }
        }

        private void adcGetButton_Click(object sender, EventArgs e)
        {
            if (!isConnected())
            {
                AddTextToStatusLog("EV Kit not found.");
                return;
            }

            // The non-short-circuit & makes both reads run even if the first fails. If either
            // fails, no combo box is touched.
            if (!(selectedDevice.readData(MAX40109_Device.RAM.ADC_SAMPLE_RATE, out byte sampleRate) &
                  selectedDevice.readData(MAX40109_Device.RAM.CONFIGURATION, out ushort configReg)))
            {
                MessageBox.Show("Communication Error!");
                AddTextToStatusLog("Communication Error!");
                return;
            }

            // Bit 0 of the sample-rate byte is the temperature index, and bits 1–3 are the
            // pressure index. Example: 0x0B (1011b) gives temperature 1 and pressure (0x0B >> 1) &
            // 7 = 5.
            AdcSampleRateTempComboBox.SelectedIndex = sampleRate & 0x01;
            AdcSampleRatePressureComboBox.SelectedIndex = (sampleRate >> 1) & 0x07;

            // Bits 10–12 of the configuration word select the filter. Example: 0x1400 >> 10 = 5,
            // and 5 & 7 = 5.
            adcDigitalFilterComboBox.SelectedIndex = ((configReg >> 10) & 0x07);
        }

        private void adcSetButton_Click(object sender, EventArgs e)
        {
            if (!isConnected())
            {
                AddTextToStatusLog("EV Kit not found.");
                return;
            }
            
            // The configuration word is read first so that the write below changes only the filter
            // field and keeps every other bit as the device reported it.
            if (!selectedDevice.readData(MAX40109_Device.RAM.CONFIGURATION, out ushort cfg))
            {
                MessageBox.Show("Communication Error!");
                AddTextToStatusLog("Communication Error!");
                return;
            }

            // ~0x1C00 clears bits 10–12 only. unchecked is needed because ~ on an int constant
            // gives a negative value that does not fit a ushort. Example: 0x1C05 becomes 0x0005.
            cfg &= unchecked((ushort)~0x1C00);
            // The filter index goes straight into bits 10–12, so indexes 0–7 map one to one onto
            // the field. Example: 0x0005 with index 3 becomes 0x0C05.
            cfg |= (ushort)(adcDigitalFilterComboBox.SelectedIndex << 10);


            // If this write fails, the method returns before the sample-rate byte is written, so
            // the device can be left with a new filter but its old sample rates.
            if (!selectedDevice.writeData((byte)MAX40109_Device.RAM.CONFIGURATION, cfg))
            {
                MessageBox.Show("Communication Error!");
                AddTextToStatusLog("Communication Error!");
                return;
            }


            byte adcGain = 0;

            // Packs the byte in the same layout that adcGetButton_Click unpacks: pressure index in
            // bits 1–3, temperature index in bit 0. Example: pressure 5 and temperature 1 give
            // 0x0B.
            adcGain = (byte)(AdcSampleRatePressureComboBox.SelectedIndex << 1);
            adcGain |= (byte)(AdcSampleRateTempComboBox.SelectedIndex);

            if (!selectedDevice.writeData((byte)MAX40109_Device.RAM.ADC_SAMPLE_RATE, adcGain))
            {
                MessageBox.Show("Communication Error!");
                AddTextToStatusLog("Communication Error!");
                return;
            }
        }


        private void registerSettingsTabPage_Click(object sender, EventArgs e)
        {

        }





        /// <summary>
        /// The ADC tab boxes are mirrored into the register-settings boxes. For the filter, the two
        /// handlers set each other, so a change on either side shows on both.
        /// </summary>
        private void adcDigitalFilterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            digitalFilterComboBox.SelectedIndex = adcDigitalFilterComboBox.SelectedIndex;
        }

        private void AdcSampleRateTempComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            sampleRateTempComboBox.SelectedIndex = AdcSampleRateTempComboBox.SelectedIndex;
        }

        private void AdcSampleRatePressureComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            sampleRatePressureComboBox.SelectedIndex = AdcSampleRatePressureComboBox.SelectedIndex;
        }


        private void digitalFilterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            adcDigitalFilterComboBox.SelectedIndex = digitalFilterComboBox.SelectedIndex;
        }





        /// <summary>
        /// Builds five lines of equation text from the raw text of the 20 coefficient boxes,
        /// without parsing, so whatever each box holds appears verbatim. T₀ is a cubic in T, and
        /// Pout is a cubic in P whose four coefficients are each cubics in T₀.
        /// </summary>
        private void updateEquationTextBox()
        {
            // The first assignment replaces any earlier text. Every later line appends, so the
            // five lines always come out in this order.
            equationRichTextBox.Text =
                "T₀      = " + k0CoefTextBox.Text
                + " + " + k1CoefTextBox.Text + "*T"
                + " + " + k2CoefTextBox.Text + "*T²"
                + " + " + k3CoefTextBox.Text + "*T³";
            equationRichTextBox.Text += Environment.NewLine;
            equationRichTextBox.Text +=
                "Pout = (" + h0CoefTextBox.Text
                + " + " + h1CoefTextBox.Text + "*T₀"
                + " + " + h2CoefTextBox.Text + "*T₀²"
                + " + " + h3CoefTextBox.Text + "*T₀³)";
            equationRichTextBox.Text += Environment.NewLine;
            equationRichTextBox.Text +=
                "+ (" + g0CoefTextBox.Text
                + " + " + g1CoefTextBox.Text + "*T₀"
                + " + " + g2CoefTextBox.Text + "*T₀²"
                + " + " + g3CoefTextBox.Text + "*T₀³)*P";
            equationRichTextBox.Text += Environment.NewLine;
            equationRichTextBox.Text +=
                "+ (" + n0CoefTextBox.Text
                + " + " + n1CoefTextBox.Text + "*T₀"
                + " + " + n2CoefTextBox.Text + "*T₀²"
                + " + " + n3CoefTextBox.Text + "*T₀³)*P²";
            equationRichTextBox.Text += Environment.NewLine;
            equationRichTextBox.Text +=
                "+ (" + m0CoefTextBox.Text
                + " + " + m1CoefTextBox.Text + "*T₀"
                + " + " + m2CoefTextBox.Text + "*T₀²"
                + " + " + m3CoefTextBox.Text + "*T₀³)*P³";
        }


        /// <summary>
        /// Turns a typed float coefficient into its 32-bit IEEE pattern. It writes that pattern to
        /// the matching hex box and to two grid rows, low word first. Example: 1.0 gives bytes 00
        /// 00 80 3F on a little-endian machine, so the hex box shows 0x3F800000, the matching row
        /// shows 0x0000 and the next row shows 0x3F80.
        /// </summary>
        private void mtpProgCoefTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Text that does not parse as a float, such as a lone "-" while typing, throws
                // here. The catch below swallows it, so the partner box and grid keep their old
                // values.
                float floatValue = float.Parse(((TextBox)sender).Text.ToString(), System.Globalization.NumberStyles.Float);
                // BitConverter uses machine byte order. On little-endian hardware index 0 is the
                // least significant byte, which is why the hex string is built from index 3 down.
                byte[] regValue = BitConverter.GetBytes(floatValue);

                //update corr TextBox
                string textRegName = ((TextBox)sender).Name.ToString();
                textRegName = textRegName.Replace("Coef", "Reg");
                // The partner box name swaps "Coef" for "Reg", for example k1CoefTextBox becomes
                // k1RegTextBox. If no control has that name, [0] throws and the catch ends the
                // method. The null branch is reached only when the control found is not a TextBox.
                TextBox regTextBoxCntrl = Controls.Find(textRegName, true)[0] as TextBox;

                if (regTextBoxCntrl != null)
                {
                    // The partner's handler is detached while its text is set. Otherwise setting
                    // that text would run mtpProgRegTextBox_TextChanged, which would rewrite this
                    // box and call this handler again.
                    regTextBoxCntrl.TextChanged -= mtpProgRegTextBox_TextChanged;
                    regTextBoxCntrl.Text = "0x" + regValue[3].ToString("X2") + regValue[2].ToString("X2") + regValue[1].ToString("X2") + regValue[0].ToString("X2");
                    regTextBoxCntrl.TextChanged += mtpProgRegTextBox_TextChanged;
                }
                else
                {
                    MessageBox.Show("Register Text Box not Found!");
                    return;
                }

                //update Datagridview
                textRegName = textRegName.Remove(2);

                // Scans the first 40 rows for the first row whose column-2 prefix matches. That
                // row takes the low 16 bits and the row after it takes the high 16 bits, so the
                // grid is expected to list each coefficient as two adjacent rows.
                for (int i = 0; i < 40; i++)
                {
                    if (PMtpTabDataGridView.Rows[i].Cells[2].Value == null)
                    {
                        MessageBox.Show("Mtp Prog Coef error, value is null. index: " + i.ToString());
                    }
                    else
                    {
                        // A column-2 value shorter than two characters makes Remove(2) throw, and
                        // the catch silently ends the update.
                        string gridRowRegType = PMtpTabDataGridView.Rows[i].Cells[2].Value.ToString().Remove(2);
                        int res = string.Compare(textRegName, gridRowRegType, true);

                        if (res == 0)
                        {
                            PMtpTabDataGridView.Rows[i].Cells[1].Value = "0x" + regValue[1].ToString("X2") + regValue[0].ToString("X2");
                            PMtpTabDataGridView.Rows[i + 1].Cells[1].Value = "0x" + regValue[3].ToString("X2") + regValue[2].ToString("X2");

                            break;
                        }
                    }
                }

                updateEquationTextBox();

            }
            catch (Exception)
            {
                //dont care
            }

        }

        /// <summary>
        /// The reverse of mtpProgCoefTextBox_TextChanged. It reads a hex pattern, turns it back
        /// into a float for the coefficient box, and writes the two 16-bit halves into the grid.
        /// </summary>
        private void mtpProgRegTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // "0x" is replaced with "00" because NumberStyles.HexNumber does not accept a
                // prefix. Example: "0x3F800000" becomes "003F800000", which parses to 0x3F800000.
                int hexValue = int.Parse(((TextBox)sender).Text.ToString().Replace("0x", "00").Replace("0X", "00"), System.Globalization.NumberStyles.HexNumber);

                // The int is turned into bytes and read back as a float in the same machine byte
                // order, so the bit pattern carries over unchanged. 0x3F800000 gives 1.0.
                float floatValue = BitConverter.ToSingle(BitConverter.GetBytes(hexValue), 0);


                //update TextBox
                string textCoefName = ((TextBox)sender).Name.ToString();
                textCoefName = textCoefName.Replace("Reg", "Coef");
                TextBox coefTextBoxCntrl = Controls.Find(textCoefName, true)[0] as TextBox;

                if (coefTextBoxCntrl != null)
                {
                    // Detaching the coefficient handler stops the assignment below from running
                    // the coefficient-to-hex conversion and writing back into this box.
                    coefTextBoxCntrl.TextChanged -= mtpProgCoefTextBox_TextChanged;
                    coefTextBoxCntrl.Text = floatValue.ToString();
                    coefTextBoxCntrl.TextChanged += mtpProgCoefTextBox_TextChanged;
                }
                else
                {
                    MessageBox.Show("Mtp Prog Reg error, value is null");
                    return;
                }

                //update Datagridview
                textCoefName = textCoefName.Remove(2);

                for (int i = 0; i < 40; i++)
                {
                    if (PMtpTabDataGridView.Rows[i].Cells[2].Value == null)
                    {
                        MessageBox.Show("Mtp Prog Reg error, value is null. index: " + i.ToString());
                    }
                    else
                    {
                        string gridRowRegType = PMtpTabDataGridView.Rows[i].Cells[2].Value.ToString().Remove(2);
                        int res = string.Compare(textCoefName, gridRowRegType, true);

                        if (res == 0)
                        {
                            // Low half to the matched row and high half to the next row, each as
                            // four hex digits. Example: 0x3F800000 gives 0x0000 and 0x3F80.
                            PMtpTabDataGridView.Rows[i].Cells[1].Value = "0x" + (hexValue & 0xFFFF).ToString("X4");
                            PMtpTabDataGridView.Rows[i + 1].Cells[1].Value = "0x" + ((hexValue >> 16) & 0xFFFF).ToString("X4");

                            break;
                        }
                    }
                }

                updateEquationTextBox();

            }
            catch (Exception)
            {
                //dont care
            }


        }


        /// <summary>
        /// Programs the coefficient hex boxes into MTP. It goes k0…k3, then h, g, n, m, and writes
        /// each box as a low word then a high word at consecutive offsets from 0. So a box's
        /// offsets are family × 8 + index × 2 and one more. Example: g2 uses offsets 20 and 21.
        /// </summary>
        private void calibrationWriteButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the index-0 names are listed. The inner loop derives indexes 1–3 from them.
                string[] textBoxesCoefNames = { "k0RegTextBox", "h0RegTextBox", "g0RegTextBox", "n0RegTextBox", "m0RegTextBox" };
                byte mtpOffsetAddr = 0;

                if (selectedDevice == null)
                    return;

                for (int coefIndex = 0; coefIndex < 5; coefIndex++)
                {
                    string textBoxCoefBareName = textBoxesCoefNames[coefIndex];
                    string regTextBoxName = textBoxCoefBareName;

                    for (int cntr = 0; cntr < 4; cntr++)
                    {
                        // If a box is missing, [0] throws and the outer catch ends the whole
                        // write. Words already sent stay in MTP.
                        TextBox regTextBoxCntrl = Controls.Find(regTextBoxName, true)[0] as TextBox;

                        if (regTextBoxCntrl == null)
                        {
                            // Replacing the digit moves to the next index, for example
                            // "k0RegTextBox" becomes "k1RegTextBox". This works because the name
                            // holds only that one digit.
                            regTextBoxName = regTextBoxName.Replace(cntr.ToString(), (cntr + 1).ToString());
                            continue;
                        }

                        int hexValue = int.Parse(regTextBoxCntrl.Text.ToString().Replace("0x", "00").Replace("0X", "00"), System.Globalization.NumberStyles.HexNumber);

                        // Each 16-bit word takes three writes: the mode value, the MTP offset
                        // (post-incremented, so the low word goes to the even offset and the high
                        // word to the next), and the data. & runs all six writes even after a
                        // failure, and noErr reports whether any failed.
                        bool noErr = selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_PROT_MODE_WDATA, MAX40109_Device.MTP_PROT_MODE) &
                            selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_PROT_MODE_ADDR, mtpOffsetAddr++) &
                            selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_PROT_WDATA, (ushort)(hexValue & 0xFFFF)) &
                            selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_PROT_MODE_WDATA, MAX40109_Device.MTP_PROT_MODE) &
                            selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_PROT_MODE_ADDR, mtpOffsetAddr++) &
                            selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_PROT_WDATA, (ushort)((hexValue >> 16) & 0xFFFF));

                        regTextBoxName = regTextBoxName.Replace(cntr.ToString(), (cntr + 1).ToString());

                        // The check comes after the name has advanced. On failure the remaining
                        // boxes are not written.
                        if (!noErr)
                        {
                            MessageBox.Show("Error while programming MPT");
                            return;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A box whose text is not hex ends the write here, after the words before it.
                MessageBox.Show("Error while programming MPT");
            }
        }

        /// <summary>
        /// Reads MTP back in the same offset order that calibrationWriteButton_Click writes it. For
        /// each word it writes the mode and offset, then reads MTP_PROT_RDATA, and it joins the two
        /// words into the box's 32-bit hex text.
        /// </summary>
        private void calibrationReadButton_Click(object sender, EventArgs e)
        {
            string[] textBoxesCoefNames = { "k0RegTextBox", "h0RegTextBox", "g0RegTextBox", "n0RegTextBox", "m0RegTextBox" };
            byte mtpOffsetAddr = 0;

            if (selectedDevice == null)
                return;

            for (int coefIndex = 0; coefIndex < 5; coefIndex++)
            {
                string textBoxCoefBareName = textBoxesCoefNames[coefIndex];
                string regTextBoxName = textBoxCoefBareName;

                for (int cntr = 0; cntr < 4; cntr++)
                {
                    // Each box has its own try, so an exception for one box is swallowed and the
                    // loop moves on to the next index.
                    try
                    {
                        TextBox regTextBoxCntrl = Controls.Find(regTextBoxName, true)[0] as TextBox;

                        if (regTextBoxCntrl == null)
                        {
                            regTextBoxName = regTextBoxName.Replace(cntr.ToString(), (cntr + 1).ToString());
                            continue;
                        }

                        selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_PROT_MODE_WDATA, MAX40109_Device.MTP_PROT_MODE);
                        selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_PROT_MODE_ADDR, mtpOffsetAddr++);

                        ushort regValue;
                        int hexValue;

                        bool noErr = selectedDevice.readData(MAX40109_Device.RAM.MTP_PROT_RDATA, out regValue);
                        hexValue = regValue;

                        noErr &= selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_PROT_MODE_WDATA, MAX40109_Device.MTP_PROT_MODE) &
                            selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_PROT_MODE_ADDR, mtpOffsetAddr++) &
                            selectedDevice.readData(MAX40109_Device.RAM.MTP_PROT_RDATA, out regValue);
                        // The high word is shifted into bits 16–31. A high word of 0x8000 or more
                        // gives a negative int, but ToString("X8") still prints its
                        // two's-complement digits. Example: low 0x0000 and high 0xBF80 give
                        // "0xBF800000".
                        hexValue += regValue << 16;

                        // Setting this text runs mtpProgRegTextBox_TextChanged, which also
                        // refreshes the matching coefficient box and grid rows from the value
                        // read.
                        regTextBoxCntrl.Text = "0x" + hexValue.ToString("X8");
                        regTextBoxName = regTextBoxName.Replace(cntr.ToString(), (cntr + 1).ToString());

                        if (!noErr)
                        {
                            MessageBox.Show("Error while programming MPT");
                            return;
                        }

                        // The equation text is rebuilt after every box rather than once at the
                        // end, so it tracks each value as it arrives.
                        updateEquationTextBox();
                    }
                    catch (Exception)
                    { //dont care
                    }
                }
            }
        }

        /// <summary>
        /// The button text is the toggle state. "Desel All" clears the column-3 check cell on every
        /// grid row, and any other text sets them all and restores "Desel All".
        /// </summary>
        private void PMtpDeselButton_Click(object sender, EventArgs e)
        {
            if (PMtpDeselButton.Text == "Desel All")
            {
                PMtpDeselButton.Text = "Select All";
                for (int i = 0; i < PMtpTabDataGridView.RowCount; i++)
                    PMtpTabDataGridView.Rows[i].Cells[3].Value = false;
            }
            else
            {
                PMtpDeselButton.Text = "Desel All";
                for (int i = 0; i < PMtpTabDataGridView.RowCount; i++)
                    PMtpTabDataGridView.Rows[i].Cells[3].Value = true;
            }
        }

        private void PMtpTabDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void statusIndicatorPanel_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Writes six fixed values to fixed register addresses in one pass, some as bytes and some
        /// as 16-bit words. &amp; makes all six run, and any failure shows a single message.
        /// </summary>
        private void MtpInitButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (selectedDevice == null)
                    return;

                if (!(selectedDevice.writeData((byte)0x9F, (byte)0x80) &
                    selectedDevice.writeData((byte)0xA0, (byte)0x1B) &
                    selectedDevice.writeData((byte)0x9B, (ushort)0x302) &
                    selectedDevice.writeData((byte)0x9D, (ushort)0x200) &
                    selectedDevice.writeData((byte)0xAB, (ushort)0x300) &
                    selectedDevice.writeData((byte)0xAD, (ushort)0x401)
                    ))
                {
                    MessageBox.Show("Error while programming MPT");
                }

            }
            catch (Exception)
            { //dont care
            }
        }

        /// <summary>
        /// Three-way button keyed on its text. "Start" picks a timer interval from the period list
        /// and starts adcReadTimer, "Stop" halts it, and any other text, such as "Read Once", runs
        /// one adcReadTimer_Tick directly.
        /// </summary>
        private void pmtpAdcReadButton_Click(object sender, EventArgs e)
        {
            if (!isConnected())
            {
                AddTextToStatusLog("EV Kit not found.");
                return;
            }

            if (pmtpAdcReadButton.Text == "Start")
            {
                // If no listed index is selected, for example -1, adcReadTimer keeps whatever
                // interval it already had.
                if (pmtpAdcReadPeriodComboBox.SelectedIndex == 0)
                {
                    adcReadTimer.Interval = 100; //0.1s
                }
                else if (pmtpAdcReadPeriodComboBox.SelectedIndex == 1)
                {
                    adcReadTimer.Interval = 250; //0.25s
                }
                else if (pmtpAdcReadPeriodComboBox.SelectedIndex == 2)
                {
                    adcReadTimer.Interval = 500; //0.5s
                }
                else if (pmtpAdcReadPeriodComboBox.SelectedIndex == 3)
                {
                    adcReadTimer.Interval = 1000; //1s
                }
                else if (pmtpAdcReadPeriodComboBox.SelectedIndex == 4)
                {
                    // The list is not ordered by period. Indexes 4 and 5 are the fastest, at 40 ms
                    // and 20 ms.
                    adcReadTimer.Interval = 40; //0.04s
                }
                else if (pmtpAdcReadPeriodComboBox.SelectedIndex == 5)
                {
                    adcReadTimer.Interval = 20; //0.02s
                }

                adcReadTimer.Enabled = true;
                // The period list is locked while the timer runs, so the interval cannot change
                // without stopping first.
                pmtpAdcReadPeriodComboBox.Enabled = false;
                pmtpAdcReadButton.Text = "Stop";
            }
            else if (pmtpAdcReadButton.Text == "Stop")
            {
                adcReadTimer.Enabled = false;
                pmtpAdcReadPeriodComboBox.Enabled = true;
                pmtpAdcReadButton.Text = "Start";
            }
            else
            {
                adcReadTimer_Tick(null, null);
            }
        }

        /// <summary>
        /// Same mode switch as adcReadContCheckBox_CheckedChanged, for the PMTP tab's read button
        /// and period list.
        /// </summary>
        private void pmtpAdcReadContCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (pmtpAdcReadContCheckBox.Checked)
            {
                pmtpAdcReadPeriodComboBox.SelectedIndex = 0;
                pmtpAdcReadPeriodComboBox.Enabled = true;
                pmtpAdcReadButton.Text = "Start";
            }
            else
            {
                // Stops a running read through the click handler while the text still reads
                // "Stop", so the timer is disabled before the label changes.
                if (pmtpAdcReadButton.Text == "Stop")
                    pmtpAdcReadButton_Click(null, null);

                pmtpAdcReadButton.Text = "Read Once";
                pmtpAdcReadPeriodComboBox.Enabled = false;
            }
        }

        /// <summary>
        /// Leaving a tab stops any continuous read through its own click handler. adcReadTimer is
        /// then disabled whatever state those handlers leave it in.
        /// </summary>
        private void tabControl_TabIndexChanged(object sender, EventArgs e)
        {
            if (pmtpAdcReadButton.Text == "Stop")
                pmtpAdcReadButton_Click(null, null);

            if (adcContReadButton.Text == "Stop")
                adcContReadButton_Click(null, null);

            if (adcReadTimer.Enabled)
            {
                adcReadTimer.Enabled = false;
            }
        }

        private void PMtpTabDataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
        }

        /// <summary>
        /// Maps a grid row to its coefficient hex box. Each family takes 8 rows and each
        /// coefficient takes 2 rows (low, high). Example: row 21 gives 21 / 8 = 2 ("g") and (21 %
        /// 8) / 2 = 2, so g2RegTextBox. Rows 0–39 are covered; a larger index fails at the
        /// coefNames lookup, which is outside the try.
        /// </summary>
        private object findTextBox(int rowIdx)
        {
            string[] coefNames = { "k", "h", "g", "n", "m" };
            string textBoxName;
            int calibParamIdx = rowIdx / 8;
            int coefIdx = rowIdx % 8;

            textBoxName = coefNames[calibParamIdx];
            textBoxName += (coefIdx / 2).ToString();
            textBoxName = textBoxName + "RegTextBox";

            try
            {
                // A missing control makes [0] throw, and that becomes a null return. A control
                // that is not a TextBox also yields null through as.
                return Controls.Find(textBoxName, true)[0] as TextBox;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Writes each grid row whose column-5 cell is checked to MTP. The address comes from
        /// column 1 and the value from column 4, parsed as decimal when MtpTabHexToDecButton reads
        /// "Decimal" and as hex otherwise. The first failed write stops the loop and logs its
        /// address.
        /// </summary>
        private void MtpWriteButton_Click(object sender, EventArgs e)
        {
            bool noErr = true;

            if (!isConnected())
            {
                AddTextToStatusLog("EV Kit not found.");
                return;
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                for (int i = 0; i < MtpTabDataGridView.RowCount; i++)
                {
                    // Null is tested before the cast because unboxing null to bool throws. A cell
                    // holding a non-bool also throws, and the catch below reports it.
                    if (MtpTabDataGridView.Rows[i].Cells[5].Value != null && (bool)MtpTabDataGridView.Rows[i].Cells[5].Value)
                    {
                        if (MtpTabDataGridView.Rows[i].Cells[1].Value == null || MtpTabDataGridView.Rows[i].Cells[2].Value == null || MtpTabDataGridView.Rows[i].Cells[4].Value == null)
                        {
                            MessageBox.Show("Mpt Write button error, value is null. index: " + i.ToString());
                            return;
                        }
                        else if ((bool)MtpTabDataGridView.Rows[i].Cells[5].Value == true)
                        {
                            UInt16 mtpAddress;
                            int intRegValue;
                            // Column 2 must parse as an unsigned integer. A non-numeric value
                            // throws and lands in the catch, ending the write at that row.
                            UInt16 numBits = UInt16.Parse(MtpTabDataGridView.Rows[i].Cells[2].Value.ToString(), System.Globalization.NumberStyles.Integer);

                            if (MtpTabHexToDecButton.Text == "Decimal")
                            {
                                mtpAddress = UInt16.Parse(MtpTabDataGridView.Rows[i].Cells[1].Value.ToString(), System.Globalization.NumberStyles.Integer);
                                intRegValue = int.Parse(MtpTabDataGridView.Rows[i].Cells[4].Value.ToString(), System.Globalization.NumberStyles.Integer);
                            }
                            else
                            {
                                // The same "0x"→"00" replacement as the hex text boxes lets
                                // HexNumber parse prefixed cells such as "0x1A".
                                mtpAddress = UInt16.Parse(MtpTabDataGridView.Rows[i].Cells[1].Value.ToString().Replace("0x", "00").Replace("0X", "00"), System.Globalization.NumberStyles.HexNumber);
                                intRegValue = int.Parse(MtpTabDataGridView.Rows[i].Cells[4].Value.ToString().Replace("0x", "00").Replace("0X", "00"), System.Globalization.NumberStyles.HexNumber);
                            }

                            // The three writes follow the same mode, address, data order that
                            // calibrationWriteButton_Click uses for each word.
                            noErr &= selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_PROT_MODE_WDATA, MAX40109_Device.MTP_PROT_MODE);
                            // The address is sent as its low byte, so only values 0–255 are
                            // distinct. Example: 0x105 is sent as 0x05.
                            noErr &= selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_PROT_MODE_ADDR, (byte)mtpAddress);
                            // Only the low 16 bits of the parsed value are sent. Example: 0x12345
                            // is sent as 0x2345.
                            noErr &= selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_PROT_WDATA, (ushort)intRegValue);

                            if (noErr == false)
                            {
                                AddTextToStatusLog("MTP, Failed to write to address 0x" + mtpAddress.ToString("X2"));
                                return;
                            }
                        }
                    }
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception occured while reading device MTP. Please try again\nException trace: " + ex.ToString());
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Toggles only the button text between "Start" and "Stop". No device access happens here.
        /// </summary>
        private void startStopButton_Click(object sender, EventArgs e)
        {

            if (startStopButton.Text == "Start")
                startStopButton.Text = "Stop";
            else
                startStopButton.Text = "Start";
        }


        /// <summary>
        /// Builds one batched I2C command with a register-pointer write and a 2-byte read for each
        /// checked channel, in the fixed order UC pressure, UC temperature, compensated pressure,
        /// compensated temperature. It then loops: send, poll rxQueue every 5 ms, decode the reply,
        /// call updateAdcReadingTab, send again. It ends on a null or error reply, a failed
        /// listener registration, or any exception.
        /// </summary>
        private void fastAdcReadLoop()
        {
            Command[] commands = new Command[1];
            Command command = null;
            Command addCommand;

            ConcurrentQueue<Packet> rxQueue = new ConcurrentQueue<Packet>();


            byte i2cSlaveAddress = selectedDevice.I2CSlaveAddress;
            Packet rxPacket;

            byte[] temp = new byte[1];
            byte[] press = new byte[1];
            byte[] ctemp = new byte[1];
            byte[] cpress = new byte[1];

            int id;
            // Send credit: it starts at 1, drops to 0 when a packet goes out and returns to 1
            // after a good reply, so at most one request is outstanding.
            int noOfSampleToSend = 1;
            int idx = 0;
            short sPress = 0;
            short cPress = 0;
            short sTemp = 0;
            short cTemp = 0;

            // Each one-byte buffer holds the register address written before the matching 2-byte
            // read.
            press[0] = (byte)MAX40109_Device.RAM.UNCALIBRATED_PRESSURE;
            temp[0] = (byte)MAX40109_Device.RAM.UNCALIBRATED_TEMPERATURE;
            cpress[0] = (byte)MAX40109_Device.RAM.CALIBRATED_PRESSURE;
            ctemp[0] = (byte)MAX40109_Device.RAM.CALIBRATED_TEMPERATURE;

            // adding UC pressure Read
            if (ucPressCheckBox.Checked)
            {
                command = FenriTra.Command.I2CWrite(0x00, i2cSlaveAddress, press, 0x01);
                addCommand = FenriTra.Command.I2CRead(0x00, i2cSlaveAddress, 2, 0x00);
                command.Append(addCommand.getBytes());
            }

            // adding UC Temperature Read
            if (ucTempCheckBox.Checked)
            {
                // The first checked channel creates the command and later channels append their
                // bytes to it. The append order sets the reply payload layout decoded below.
                if (command == null)
                    command = FenriTra.Command.I2CWrite(0x00, i2cSlaveAddress, temp, 0x01);
                else
                {
                    addCommand = FenriTra.Command.I2CWrite(0x00, i2cSlaveAddress, temp, 0x01);
                    command.Append(addCommand.getBytes());
                }
                addCommand = FenriTra.Command.I2CRead(0x00, i2cSlaveAddress, 2, 0x00);
                command.Append(addCommand.getBytes());
            }

            // adding UC Compansated Pressure read
            if (cPressCheckBox.Checked)
            {
                if (command == null)
                    command = FenriTra.Command.I2CWrite(0x00, i2cSlaveAddress, cpress, 0x01);
                else
                {
                    addCommand = FenriTra.Command.I2CWrite(0x00, i2cSlaveAddress, cpress, 0x01);
                    command.Append(addCommand.getBytes());
                }
                addCommand = FenriTra.Command.I2CRead(0x00, i2cSlaveAddress, 2, 0x00);
                command.Append(addCommand.getBytes());
            }

            // addidng UC Compansated Temperature Read
            if (cTempCheckBox.Checked)
            {
                if (command == null)
                    command = FenriTra.Command.I2CWrite(0x00, i2cSlaveAddress, ctemp, 0x01);
                else
                {
                    addCommand = FenriTra.Command.I2CWrite(0x00, i2cSlaveAddress, ctemp, 0x01);
                    command.Append(addCommand.getBytes());
                }
                addCommand = FenriTra.Command.I2CRead(0x00, i2cSlaveAddress, 2, 0x00);
                command.Append(addCommand.getBytes());
            }

            // command stays null if none of the four boxes is checked.
            commands[0] = command;

            Packet txPacket = new Packet(commands);

            id = txPacket.id;

            while (true)
            {
                try
                {
                    if (noOfSampleToSend != 0)
                    {
                        noOfSampleToSend--;
                        // Each send gets a fresh id so that its reply is routed to its own entry
                        // in packetListeners.
                        id = Packet.nextUID();
                        txPacket.id = id;

                        // The queue is registered under the id before sending, so a quick reply
                        // already has somewhere to go. If the id is already present, TryAdd fails
                        // and the loop ends.
                        if (bridge666FTHR.packetListeners.TryAdd(id, rxQueue) == true)
                            bridge666FTHR.Send(txPacket, true);
                        else
                            break;

                    }

                    if (rxQueue.TryDequeue(out rxPacket) == true)
                    {
                        idx = 0;
                        // Counts replies, including error replies. spsTimer_Tick reports the count
                        // as samples per second and resets it.
                        sps_cnt++;
                        // Reaching null or a non-zero error code ends the loop, and no further
                        // request is sent.
                        if (rxPacket == null)
                        {
                            break;
                        }
                        else if (rxPacket.errorCode != 0)
                        {
                            break;
                        }
                        else
                        {
                            // Drops the listener entry for the answered id. The out argument
                            // receives the queue stored under it, which is the one registered
                            // before sending.
                            bridge666FTHR.packetListeners.TryRemove(rxPacket.id, out rxQueue);

                            // extracting Uc pressure reading
                            if (ucPressCheckBox.Checked)
                            {
                                // Two bytes, high first. Example: 0x12, 0x34 give 0x1234. A high
                                // byte of 0x80 or more gives a negative short: 0xFF, 0xFE give
                                // -256 + 254 = -2.
                                sPress = (short)(rxPacket.payload[idx++] << 8);
                                sPress += (short)rxPacket.payload[idx++];
                            }

                            // extracting Uc temperature reading
                            if (ucTempCheckBox.Checked)
                            {
                                sTemp = (short)(rxPacket.payload[idx++] << 8);
                                sTemp += (short)rxPacket.payload[idx++];
                            }

                            // extracting Uc Compensated Pressure Reading
                            if (cPressCheckBox.Checked)
                            {
                                cPress = (short)(rxPacket.payload[idx++] << 8);
                                cPress += (short)rxPacket.payload[idx++];
                            }

                            // extracting Uc Compensated Temperature Reading
                            if (cTempCheckBox.Checked)
                            {
                                cTemp = (short)(rxPacket.payload[idx++] << 8);
                                cTemp += (short)rxPacket.payload[idx++];
                            }

                            // Channels that are not checked pass their previous value, which is 0
                            // if they were never read.
                            updateAdcReadingTab(sPress, cPress, sTemp, cTemp);
                            // Restores the send credit so the next pass sends a fresh request.
                            noOfSampleToSend++;
                        }
                    }
                    // The 5 ms pause between polls limits how often the queue is checked and sets
                    // a lower bound on the time per sample.
                    Thread.Sleep(5);
                }
                catch (Exception)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Shared by the four channel check boxes. Any change first stops a running continuous
        /// read. A checked box then enables the read button, and clearing the last checked box
        /// disables it.
        /// </summary>
        private void adcReadCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (adcContReadButton.Text == "Stop")
                adcContReadButton_Click(null, null);


            if (((ADICheckBox)sender).Checked)
            {
                adcContReadButton.Enabled = true;
            }
            else
            {
                // Only when all four channels are clear is the button disabled, because a read
                // with no channels has nothing to request.
                if (ucTempCheckBox.Checked == false && ucPressCheckBox.Checked == false && cTempCheckBox.Checked == false && cPressCheckBox.Checked == false)
                {
                    if (adcContReadButton.Text == "Stop")
                    {
                        // If the label still reads "Stop", the read thread is aborted, the timer
                        // is halted and the controls are reset to their stopped state before the
                        // button is disabled.
                        fastAdcReadThread?.Abort();
                        adcReadTimer.Enabled = false;
                        adcReadPeriodComboBox.Enabled = true;
                        adcContReadButton.Text = "Start";
                    }
                    adcContReadButton.Enabled = false;
                }
            }
        }

        private void spsTimer_Tick(object sender, EventArgs e)
        {
            speedLabel.Text = sps_cnt.ToString() + " sps";
            // The counter is reset on every tick, so the label shows replies per spsTimer
            // interval. That equals samples per second only if the interval is 1 s.
            sps_cnt = 0;
        }
    }
}
