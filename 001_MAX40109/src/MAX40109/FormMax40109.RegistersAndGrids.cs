/*
 * Handles the evaluation kit window's buttons for the status log, the register configuration, the
 * RAM and MTP grids and the CSV sample export. The configuration handler packs the form's combo
 * boxes and check boxes into register values and writes them to selectedDevice in a fixed order.
 * Both grids use one column layout: column 0 holds the name, 1 the address or offset, 2 the bit
 * width, 4 the value and 5 the selection check box. Each grid's hex/decimal button text names the
 * format its cells are in now, and the read and write handlers parse addresses and values by that
 * text. Every device handler first checks isConnected and logs a message instead when the kit is
 * absent.
 */
using System;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using MaximStyle;
using System.Globalization;
using System.Text;

namespace MAX40109
{
	public partial class FormMax40109 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Empties the status log text, so a later save holds only what is logged after this.
		/// </summary>
		private void btnClearlog_Click(object sender, EventArgs e)
		{
			rtbStatusLog.Text = "";
		}

		/// <summary>
		/// Writes a title line, the current date and time, and then the status log text to a file
		/// the user picks; a cancelled dialog writes nothing.
		/// </summary>
		private void btnSaveLog_Click(object sender, EventArgs e)
		{
			MaximStyle.ClassFileIO file_io=new MaximStyle.ClassFileIO();
			// The dialog call below assigns filename through its out parameter, so this value is
			// replaced before the file is created.
			string filename = Directory.GetCurrentDirectory()+"MAX40109Log.txt";

			if(file_io.ShowDialogGetSaveFileName(out filename, "Text Files | *.txt") != DialogResult.OK)
				return;

			// File.CreateText creates the file or overwrites an existing one with the same name.
			TextWriter tw = File.CreateText(filename);
			tw.WriteLine("Max40109 Log");
			tw.WriteLine(DateTime.Now.ToLongDateString() + " - " + DateTime.Now.ToLongTimeString());
			tw.Write(rtbStatusLog.Text);
			tw.Flush();
			tw.Close();
			// The confirmation is logged after the file is closed, so it is not part of the saved
			// text.
			AddTextToStatusLog("Saved log to " + filename);
		}

		/// <summary>
		/// Builds each configuration register from the form controls and writes them one at a time;
		/// the first failed write jumps to the exception label, so the registers already written
		/// keep their new values and later ones are not sent.
		/// </summary>
		private void setAllRegisterButton_Click(object sender, EventArgs e)
		{
			// Starting from zero means each clear-then-set pair below only places its field; bit 6
			// is never touched, so it always goes out as 0.
			ushort registerValue = 0;
			byte byteRegisterValue = 0;
			if (!isConnected())
			{
				AddTextToStatusLog("EV Kit not found.");
				return;
			}

			try
			{
				//------------------------------CAL_CONFIG_1-----------

				if (inputMuxButton.Text == "0")
				{
					registerValue = (ushort)(registerValue & ~0x01);//set bit0 to 0 
				}
				else
				{
					registerValue |= (ushort)(0x01);//set bit0 to 1 
				}

                // Each combo index is shifted into place without a mask, so it must fit its field,
                // here 0 to 7; alert index 3 gives 3 << 1 = 0x06.
                registerValue = (ushort)(registerValue & ~0x0E);//set bit1,2,3 to 0 
				registerValue = (ushort)(registerValue | ((ushort)alertModeComboBox.SelectedIndex<<1));//set bit1,2,3
				registerValue = (ushort)(registerValue & ~0x30);//set bit4,5 to 0 
				// Temperature current index 2 gives 2 << 4 = 0x20 in bits 4 and 5.
				registerValue = (ushort)(registerValue | ((ushort)tempCurrentComboBox.SelectedIndex<<4));//set bit4,5
				// The sense is inverted: a checked shutdown button clears bit 7 and an unchecked
				// one sets it.
				if (shutdownToggleButton.Checked)
				{
					registerValue = (ushort)(registerValue & ~0x80);//set bit7 to 0 
				}
				else
				{
					registerValue |= (ushort)(0x80);//set bit7 to 1 
				}
				registerValue = (ushort)(registerValue & ~0x100);//set bit8 to 0 
				registerValue = (ushort)(registerValue | ((ushort)currSrcRefResComboBox.SelectedIndex<<8));//set bit8
				registerValue = (ushort)(registerValue & ~0x200);//set bit9 to 0 
				registerValue = (ushort)(registerValue | ((ushort)refInExtComboBox.SelectedIndex <<9));//set bit9
				registerValue = (ushort)(registerValue & ~0x1C00);//set bit10,11,12 to 0 
				registerValue = (ushort)(registerValue | ((ushort)digitalFilterComboBox.SelectedIndex<<10));//set bit10,11,12
				registerValue = (ushort)(registerValue & ~0x2000);//set bit13 to 0 
				registerValue = (ushort)(registerValue | ((ushort)pressureCalBypassComboBox.SelectedIndex<<13));//set bit13
				registerValue = (ushort)(registerValue & ~0x4000);//set bit14 to 0 
				registerValue = (ushort)(registerValue | ((ushort)tempCalBypassComboBox.SelectedIndex<<14));//set bit14
				registerValue = (ushort)(registerValue & ~0x8000);//set bit15 to 0 
				registerValue = (ushort)(registerValue | ((ushort)mtpEnComboBox.SelectedIndex<<15));//set bit15

				// Passing a ushort selects the 16-bit write; for example mux "1", every index 0
				// and shutdown unchecked give 0x0081.
				if (!selectedDevice.writeData((byte)MAX40109_Device.RAM.CAL_CONFIG_1, registerValue))//CAL_CONFIG_1
					goto exception;


				//------------------------------CAL_CONFIG_2 -----------

				byteRegisterValue = selectedDevice.pgaPressureGainRegisterSettings[pgaPressGainComboBox.SelectedIndex];
				// The gain byte comes from the device's lookup table indexed by the combo
				// selection, not from the index itself.
				if (!selectedDevice.writeData((byte)MAX40109_Device.RAM.CAL_CONFIG_2, byteRegisterValue))//CAL_CONFIG_2 
					goto exception;
				// CAL_CONFIG_3 takes the bridge drive current index directly as its byte value.
				if (!selectedDevice.writeData((byte)MAX40109_Device.RAM.CAL_CONFIG_3, (byte)bridgeDriveCurrentComboBox.SelectedIndex))
					goto exception;

				// The pressure rate index starts at bit 1 and the temperature rate index sits in
				// bit 0; pressure 2 and temperature 1 give 0x05, so the temperature index must be
				// 0 or 1 to stay off bit 1.
				byteRegisterValue = (byte)(sampleRatePressureComboBox.SelectedIndex<<1);
				byteRegisterValue |= (byte)sampleRateTempComboBox.SelectedIndex;
				if (!selectedDevice.writeData((byte)MAX40109_Device.RAM.CONV_CTRL, byteRegisterValue))
					goto exception;

				//------------------------------INTR_CFG-----------
				registerValue = 0;
				// INTR_CFG is rebuilt from zero with one enable bit per check box in bits 0 to 9;
				// only OvInpPlus and pressReady checked gives 0x0101.
				registerValue |= (ushort)(this.OvInpPlusCheckBox.Checked ? 0x0001 : 0);
				registerValue |= (ushort)(this.UvInpPlusCheckBox.Checked ? 0x0002 : 0);
				registerValue |= (ushort)(this.OvInpMinusCheckBox.Checked ? 0x0004 : 0);
				registerValue |= (ushort)(this.UvInpMinusCheckBox.Checked ? 0x0008 : 0);
				registerValue |= (ushort)(this.OvIntCheckBox.Checked ? 0x0010 : 0);
				registerValue |= (ushort)(this.UvIntCheckBox.Checked ? 0x0020 : 0);
				registerValue |= (ushort)(this.OvDrvCheckBox.Checked ? 0x0040 : 0);
				registerValue |= (ushort)(this.UvDrvCheckBox.Checked ? 0x0080 : 0);
				registerValue |= (ushort)(this.pressReadyCheckBox.Checked ? 0x0100 : 0);
				registerValue |= (ushort)(this.tempReadyCheckBox.Checked ? 0x0200 : 0);
				if (!selectedDevice.writeData((byte)MAX40109_Device.RAM.INTR_CFG, registerValue))
					goto exception;

				//------------------------------DRIVE_CTRL-----------
			
				if (bridgeDriveModeComboBox.SelectedIndex == 0)
				{
					// Mode 0 writes 0x00, mode 2 writes 0x01, and mode 1 maps the voltage index
					// through the branches below; any other mode or voltage index writes nothing,
					// so DRIVE_CTRL keeps its previous value.
					if (!selectedDevice.writeData((byte)MAX40109_Device.RAM.DRIVE_CTRL, (byte)0x00))
						goto exception;
				}
				else if (bridgeDriveModeComboBox.SelectedIndex == 1)
				{
					// Voltage indexes 0, 1, 2 and 3 send the fixed codes 0x04, 0x05, 0x03 and
					// 0x02, so the code does not follow the index order.
					if (bridgeDriveVoltageComboBox.SelectedIndex == 0)
					{
						if (!selectedDevice.writeData((byte)MAX40109_Device.RAM.DRIVE_CTRL, (byte)0x04))
							goto exception;
					}
					else if (bridgeDriveVoltageComboBox.SelectedIndex == 1)
					{
						if (!selectedDevice.writeData((byte)MAX40109_Device.RAM.DRIVE_CTRL, (byte)0x05))
							goto exception;
					}
					else if (bridgeDriveVoltageComboBox.SelectedIndex == 2)
					{
						if (!selectedDevice.writeData((byte)MAX40109_Device.RAM.DRIVE_CTRL, (byte)0x03))
							goto exception;
					}
					else if (bridgeDriveVoltageComboBox.SelectedIndex == 3)
					{
						if (!selectedDevice.writeData((byte)MAX40109_Device.RAM.DRIVE_CTRL, (byte)0x02))
							goto exception;
					}
				}
				else if(bridgeDriveModeComboBox.SelectedIndex == 2)
				{
					if (!selectedDevice.writeData((byte)MAX40109_Device.RAM.DRIVE_CTRL, (byte)0x01))
						goto exception;
				}

				//----------------------TEMP_GAIN_CTRL------------

				if (!selectedDevice.writeData((byte)MAX40109_Device.RAM.TMP_GAIN, (byte)pgaTempGainComboBox.SelectedIndex))
					goto exception;

				//-------------TEMP_PRESS_MODE_CONFIG--------------

				byteRegisterValue = (byte)tempModeComboBox.SelectedIndex;
				// Temperature mode fills the low bits and the divider index starts at bit 3; mode
				// 2 with divider 1 gives 0x0A, so the mode index must stay below 8.
				byteRegisterValue |= (byte)(voltageDividerComboBox.SelectedIndex << 3);
				if (!selectedDevice.writeData((byte)MAX40109_Device.RAM.TMP_PRESSURE_MODE, byteRegisterValue))
					goto exception;

				//-------------PRESSURE_MODE------------
				byteRegisterValue = (byte)pgaModeComboBox.SelectedIndex;
				// PGA mode sits in bit 0, current source in bit 1 and trim resistor from bit 2;
				// indexes 1, 1 and 1 give 0x07.
				byteRegisterValue |= (byte)(currentSourceComboBox.SelectedIndex << 1);
				byteRegisterValue |= (byte)(trimResistorComboBox.SelectedIndex << 2);
				if (!selectedDevice.writeData((byte)MAX40109_Device.RAM.PRESSURE_MODE, byteRegisterValue))
					goto exception;
				//----------------TEMP_ADC_SAMPLING----------------
				if (!selectedDevice.writeData((byte)MAX40109_Device.RAM.TMP_DLPF, (byte)analogFilterBWComboBox.SelectedIndex))
					goto exception;

				//----------------ZERO_PRESS_OVERRIDE----------------
				if (!selectedDevice.writeData((byte)MAX40109_Device.RAM.ZERO_PRESS_OVERRIDE, (ushort)(short)zeroPressureRamOverrideValueNumericUpDown.Value))
					goto exception;

				// The override value written just before goes through a decimal-to-short
				// conversion, which drops any fraction and throws into the catch outside the short
				// range, and then through ushort, so -1 is sent as 0xFFFF; the sign override
				// follows as its own byte register.
				if (!selectedDevice.writeData((byte)MAX40109_Device.RAM.ZPO_SIGN_OVERRIDE, (byte)zpoOverrideComboBox.SelectedIndex))
					goto exception;

				// set AOS averaging
				if (AOSComboBox.SelectedItem != null)
				{
					// AOS is written only when an item is selected, and its text is parsed as a
					// decimal byte; text that is not a number from 0 to 255 throws into the catch.
					byteRegisterValue = byte.Parse(this.AOSComboBox.SelectedItem.ToString(), System.Globalization.NumberStyles.Integer);
					if (!selectedDevice.writeData((byte)MAX40109_Device.RAM.AOS, byteRegisterValue))
						goto exception;
				}

				// Returning here keeps the success path from falling into the failure message
				// below.
				return;

			// Reached only by goto after a write reports false; exceptions thrown by the form or
			// device code go to the catch instead.
			exception:
				MessageBox.Show("Register Write Failed");
			}
			catch (Exception ex)
			{
				// Any exception, such as a failed parse, shows its full trace and stops the
				// remaining writes.
				MessageBox.Show(" Exception occured. Please try again.\nException trace: " + ex.ToString());
			}
		}

		/// <summary>
		/// Switches every RAM grid row's address and value cells between decimal and hex text,
		/// checking each value against the row's bit width; the button text is changed first and
		/// names the format the cells are converted into.
		/// </summary>
		private void RamTabHexToDecButton_Click(object sender, EventArgs e)
		{
			// i is declared outside the try so the catch can name the row that failed to parse.
			int cellValue = 0;
			int i = 0;
			try
			{
				if (RamTabHexToDecButton.Text == "Decimal")
				{
					RamTabHexToDecButton.Text = "Hexadecimal";
					for (i = 0; i < RamTabDataGridView.RowCount; i++)
					{
						// A row missing its name, address, width or value stops the whole pass
						// with a message; rows already converted stay converted.
						if (RamTabDataGridView.Rows[i].Cells[0].Value == null || RamTabDataGridView.Rows[i].Cells[1].Value == null || RamTabDataGridView.Rows[i].Cells[2].Value == null || RamTabDataGridView.Rows[i].Cells[4].Value == null)
						{
							System.Windows.Forms.MessageBox.Show("Ram Tab Hex to Dec button error, value is null. index: " + i.ToString());
							return;
						}

						// In this branch the cells hold decimal text; the "0x" to "00" swap keeps
						// the digit count, and address 18 becomes "0x12".
						cellValue = int.Parse(RamTabDataGridView.Rows[i].Cells[1].Value.ToString().Replace("0x", "00").Replace("0X", "00"), NumberStyles.Integer);
						RamTabDataGridView.Rows[i].Cells[1].Value = "0x" + cellValue.ToString("X2");

						cellValue = int.Parse(RamTabDataGridView.Rows[i].Cells[4].Value.ToString().Replace("0x", "00").Replace("0X", "00"), NumberStyles.Integer);

						// The width sets the allowed range 0 to 2^width - 1; a 10-bit row allows 0
						// to 1023, which is 0x3FF.
						int numBits = int.Parse(RamTabDataGridView.Rows[i].Cells[2].Value.ToString(), NumberStyles.Integer);
						int valueRange = ((int)Math.Pow(2, numBits));
						// An out-of-range value is reset to "0" with a message showing the limit
						// in hex, and the pass stops there, leaving later rows in their old
						// format.
						if(cellValue < 0 || cellValue > (valueRange-1))
						{
							RamTabDataGridView.Rows[i].Cells[4].Value = "0";
							if(RamTabDataGridView.Rows[i].Cells[0].Value !=null)
								MessageBox.Show("Value for " + RamTabDataGridView.Rows[i].Cells[0].Value.ToString() + " should be between 0x0000 and 0x" + (valueRange-1).ToString("X4"));
							return;
						}

						numBits = int.Parse(RamTabDataGridView.Rows[i].Cells[2].Value.ToString(), NumberStyles.Integer);
						// The hex digit count follows the bit width, one digit per 4 bits. For
						// example, 10 bits gives X3, so 0x3FF. A field wider than 16 bits gets X6.
						if (numBits <= 4)
							RamTabDataGridView.Rows[i].Cells[4].Value = "0x" + cellValue.ToString("X1");
						else if (numBits <= 8)
							RamTabDataGridView.Rows[i].Cells[4].Value = "0x" + cellValue.ToString("X2");
						else if (numBits <= 12)
							RamTabDataGridView.Rows[i].Cells[4].Value = "0x" + cellValue.ToString("X3");
						else if (numBits <= 16)
							RamTabDataGridView.Rows[i].Cells[4].Value = "0x" + cellValue.ToString("X4");
						else
							RamTabDataGridView.Rows[i].Cells[4].Value = "0x" + cellValue.ToString("X6");
					}
				}
				else
				{
					// Hex-to-decimal direction; the prefix swap is needed because HexNumber
					// parsing does not accept a leading "0x".
					RamTabHexToDecButton.Text = "Decimal";
					for (i = 0; i < RamTabDataGridView.RowCount; i++)
					{
						if (RamTabDataGridView.Rows[i].Cells[0].Value == null || RamTabDataGridView.Rows[i].Cells[1].Value == null || RamTabDataGridView.Rows[i].Cells[2].Value == null || RamTabDataGridView.Rows[i].Cells[4].Value == null)
						{
							System.Windows.Forms.MessageBox.Show("Ram Tab Hex to Dec button error, value is null. index: " + i.ToString());
							return;
						}
						
						// Address "0x12" becomes "0012", which parses as 18 and is shown as "18".
						cellValue = int.Parse(RamTabDataGridView.Rows[i].Cells[1].Value.ToString().Replace("0x", "00").Replace("0X", "00"), System.Globalization.NumberStyles.HexNumber);
						RamTabDataGridView.Rows[i].Cells[1].Value = cellValue.ToString();

						cellValue = int.Parse(RamTabDataGridView.Rows[i].Cells[4].Value.ToString().Replace("0x", "00").Replace("0X", "00"), System.Globalization.NumberStyles.HexNumber);

						int numBits = int.Parse(RamTabDataGridView.Rows[i].Cells[2].Value.ToString(), NumberStyles.Integer);
						// Same width check as the decimal-to-hex branch, now applied to the value
						// parsed as hex.
						int valueRange = ((int)Math.Pow(2, numBits));
						if (cellValue < 0 || cellValue > (valueRange - 1))
						{
							RamTabDataGridView.Rows[i].Cells[4].Value = "0";
							if (RamTabDataGridView.Rows[i].Cells[0].Value != null)
								MessageBox.Show("Value for " + RamTabDataGridView.Rows[i].Cells[0].Value.ToString() + " should be between 0x0000 and 0x" + (valueRange-1).ToString("X4"));
							return;
						}

						// Decimal text carries no padding or prefix, so the width only matters for
						// the range check above.
						RamTabDataGridView.Rows[i].Cells[4].Value = cellValue.ToString();
					}
				}

			}
			catch (Exception)
			{
				// i still indexes the row being converted when a parse throws, so the message
				// names that row when its name cell is set.
				if (RamTabDataGridView.Rows[i].Cells[0].Value != null)
					MessageBox.Show("Check the Values for " + RamTabDataGridView.Rows[i].Cells[0].Value.ToString());
				else
					MessageBox.Show("Check the Values for RamTabDataGridView");
			}
		}

        /// <summary>
        /// Converts the MTP grid between decimal and hex in the same way as the RAM grid, with hex
        /// formatting for widths up to 16 bits.
        /// </summary>
        private void MtpTabHexToDecButton_Click(object sender, EventArgs e)
        {

            
            // Kept outside the try so the catch can report the row index that failed.
            int cellValue = 0;
            int i = 0;

            try
            {
                if (MtpTabHexToDecButton.Text == "Decimal")
                {
                    MtpTabHexToDecButton.Text = "Hexadecimal";
                    for (i = 0; i < MtpTabDataGridView.RowCount; i++)
                    {
                        if (MtpTabDataGridView.Rows[i].Cells[0].Value == null || MtpTabDataGridView.Rows[i].Cells[1].Value == null || MtpTabDataGridView.Rows[i].Cells[2].Value == null || MtpTabDataGridView.Rows[i].Cells[4].Value == null)
                        {
                            System.Windows.Forms.MessageBox.Show("Mtb Tab Hex to Dec button error, value is null. index: " + i.ToString());
                            return;
                        }

                        // Decimal text is expected here, so an address of 33 becomes "0x21".
                        cellValue = int.Parse(MtpTabDataGridView.Rows[i].Cells[1].Value.ToString().Replace("0x", "00").Replace("0X", "00"), System.Globalization.NumberStyles.Integer);
                        MtpTabDataGridView.Rows[i].Cells[1].Value = "0x" + cellValue.ToString("X2");

                        cellValue = int.Parse(MtpTabDataGridView.Rows[i].Cells[4].Value.ToString().Replace("0x", "00").Replace("0X", "00"), System.Globalization.NumberStyles.Integer);

                        // A 16-bit row allows values up to 65535, shown in the limit message as
                        // 0xFFFF.
                        int numBits = int.Parse(MtpTabDataGridView.Rows[i].Cells[2].Value.ToString(), NumberStyles.Integer);
                        int valueRange = ((int)Math.Pow(2, numBits));
                        if (cellValue < 0 || cellValue > (valueRange - 1))
                        {
                            MtpTabDataGridView.Rows[i].Cells[4].Value = "0";
                            if (MtpTabDataGridView.Rows[i].Cells[0].Value != null)
                                MessageBox.Show("Value for " + MtpTabDataGridView.Rows[i].Cells[0].Value.ToString() + " should be between 0x0000 and 0x" + (valueRange - 1).ToString("X4"));
                            return;
                        }

                        // Widths of 4, 8, 12 and 16 bits or less get 1, 2, 3 and 4 hex digits, so
                        // a 5-bit value 17 is shown as "0x11".
                        numBits = int.Parse(MtpTabDataGridView.Rows[i].Cells[2].Value.ToString(), NumberStyles.Integer);
                        if (numBits <= 4)
                            MtpTabDataGridView.Rows[i].Cells[4].Value = "0x" + cellValue.ToString("X1");
                        else if (numBits <= 8)
                            MtpTabDataGridView.Rows[i].Cells[4].Value = "0x" + cellValue.ToString("X2");
                        else if (numBits <= 12)
                            MtpTabDataGridView.Rows[i].Cells[4].Value = "0x" + cellValue.ToString("X3");
                        else if (numBits <= 16)
                            MtpTabDataGridView.Rows[i].Cells[4].Value = "0x" + cellValue.ToString("X4");
                    }
                }
                else
                {
                    // Hex text is parsed after the prefix swap, so "0x21" reads as 33.
                    MtpTabHexToDecButton.Text = "Decimal";
                    for (i = 0; i < MtpTabDataGridView.RowCount; i++)
                    {
                        if (MtpTabDataGridView.Rows[i].Cells[0].Value == null || MtpTabDataGridView.Rows[i].Cells[1].Value == null || MtpTabDataGridView.Rows[i].Cells[2].Value == null || MtpTabDataGridView.Rows[i].Cells[4].Value == null)
                        {
                            System.Windows.Forms.MessageBox.Show("Mtb Tab Hex to Dec button error, value is null. index: " + i.ToString());
                            return;
                        }

                        cellValue = int.Parse(MtpTabDataGridView.Rows[i].Cells[1].Value.ToString().Replace("0x", "00").Replace("0X", "00"), System.Globalization.NumberStyles.HexNumber);
                        MtpTabDataGridView.Rows[i].Cells[1].Value = cellValue.ToString();

                        cellValue = int.Parse(MtpTabDataGridView.Rows[i].Cells[4].Value.ToString().Replace("0x", "00").Replace("0X", "00"), System.Globalization.NumberStyles.HexNumber);

                        int numBits = int.Parse(MtpTabDataGridView.Rows[i].Cells[2].Value.ToString(), NumberStyles.Integer);
                        int valueRange = ((int)Math.Pow(2, numBits));
                        // Out-of-range values are reset to "0" and stop the pass, as in the RAM
                        // grid.
                        if (cellValue < 0 || cellValue > (valueRange - 1))
                        {
                            MtpTabDataGridView.Rows[i].Cells[4].Value = "0";
                            if (MtpTabDataGridView.Rows[i].Cells[0].Value != null)
                                MessageBox.Show("Value for " + MtpTabDataGridView.Rows[i].Cells[0].Value.ToString() + " should be between 0x0000 and 0x" + (valueRange - 1).ToString("X4"));
                            return;
                        }

                        MtpTabDataGridView.Rows[i].Cells[4].Value = cellValue.ToString();
                    }
                }

            }
            catch (Exception)
            {
                // Names the failing row when its name cell is set, otherwise the grid.
                if (MtpTabDataGridView.Rows[i].Cells[0].Value != null)
                    MessageBox.Show("Check the Values for " + MtpTabDataGridView.Rows[i].Cells[0].Value.ToString());
                else
                    MessageBox.Show("Check the Values for MtpTabDataGridView");
            }
        }

        /// <summary>
        /// Writes the stored uncalibrated and calibrated pressure and temperature samples as CSV
        /// rows after two header lines.
        /// </summary>
        private void exportMaximButton_Click(object sender, EventArgs e)
        {
            int sample_cnt;
            SaveFileDialog myFileDialog = new SaveFileDialog();

            // An empty description before the bar leaves only the *.csv pattern in the filter
            // list.
            myFileDialog.Filter = "|*.csv";
            myFileDialog.Title = "Save a CSV file";
            // The dialog result is not read; an empty FileName is taken as a cancel.
            myFileDialog.ShowDialog();

            if (myFileDialog.FileName == "")
            {
                myFileDialog.Dispose();
                return;
            }

            // Only as many rows as readings taken are written, capped at MAX_SAMPLES so the loop
            // stays within the history arrays.
            if (read_call_cnt >= MAX_SAMPLES)
                sample_cnt = MAX_SAMPLES;
            else
                sample_cnt = read_call_cnt;

            var csv = new StringBuilder();
            
            string header1 = "MAX40109";

           
            header1 += " ADC Samples";
          
            csv.AppendLine(header1);
            // Five columns: the sample index followed by the four history arrays in this order.
            string header2 = string.Format("{0},{1},{2},{3},{4}", "Sample Idx", "Uncalibrated Pressure",  "Uncalibrated Temperature",  "Calibrated Pressure", "Calibrated Temperature");
            csv.AppendLine(header2);
            for (int i = 0; i < sample_cnt; i++)
            {
                // Each row takes entry i of all four arrays, so the arrays must hold at least
                // sample_cnt entries.
                string line = string.Format("{0},{1},{2},{3},{4}", i, MAX40109_UC_pressure_sample_history[i], MAX40109_UC_temperature_sample_history[i], MAX40109_C_pressure_sample_history[i], MAX40109_C_temperature_sample_history[i]);
                csv.AppendLine(line);
            }
            
            // WriteAllText creates the file or overwrites an existing one.
            File.WriteAllText(myFileDialog.FileName, csv.ToString());

            myFileDialog.Dispose();
        }

        /// <summary>
        /// Sets or clears every RAM row's selection cell in column 5; the button text names the
        /// next action and flips with each click.
        /// </summary>
        private void btnSelAllRamTab_Click(object sender, EventArgs e)
        {
            if(btnSelAllRamTab.Text == "Desel All")
            {
                btnSelAllRamTab.Text = "Select All";
                for (int i = 0; i < RamTabDataGridView.RowCount; i++)
                {
                    RamTabDataGridView.Rows[i].Cells[5].Value = false;
                }
                return;
            }

            btnSelAllRamTab.Text = "Desel All";
            for (int i = 0; i < RamTabDataGridView.RowCount; i++)
            {
                RamTabDataGridView.Rows[i].Cells[5].Value = true;
            }
        }

        /// <summary>
        /// Same select-all toggle for the MTP grid's column 5.
        /// </summary>
        private void btnSelAllMtpTab_Click(object sender, EventArgs e)
        {
            if (btnSelAllMtpTab.Text == "Desel All")
            {
                btnSelAllMtpTab.Text = "Select All";
                for (int i = 0; i < MtpTabDataGridView.RowCount; i++)
                {
                    MtpTabDataGridView.Rows[i].Cells[5].Value = false;
                }
                return;
            }

            btnSelAllMtpTab.Text = "Desel All";
            for (int i = 0; i < MtpTabDataGridView.RowCount; i++)
            {
                MtpTabDataGridView.Rows[i].Cells[5].Value = true;
            }
        }

        /// <summary>
        /// Reads each selected RAM row from the device, sizing the read by the row's bit width,
        /// masking the result to that width and showing it in the grid's current format.
        /// </summary>
        private void RamReadButton_Click(object sender, EventArgs e)
        {
            bool success = true;
            byte byteRegisterValue = 0;
            ushort registerValue = 0;
            int intRegisterValue = 0;
            ushort NumBitsValue, RamAddrValue;
            if (!isConnected())
            {
                AddTextToStatusLog("EV Kit not found.");
                return;
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                for (int i = 0; i < RamTabDataGridView.RowCount; i++)
                {
                    // New or unset rows can hold a null selection cell, so it is checked before
                    // unboxing to bool.
                    if (RamTabDataGridView.Rows[i].Cells[5].Value != null
                        && (bool)RamTabDataGridView.Rows[i].Cells[5].Value)
                    {
                        // A row missing its address or width is reported and skipped, and the loop
                        // goes on to the next row.
                        if (RamTabDataGridView.Rows[i].Cells[1].Value == null)
                        {
                            System.Windows.Forms.MessageBox.Show("Ram Read button error, value is null. index. row: " + i.ToString() + "column: 1");
                            continue;
                        }
                        if (RamTabDataGridView.Rows[i].Cells[2].Value == null)
                        {
                            System.Windows.Forms.MessageBox.Show("Ram Read button error, value is null. index. row: " + i.ToString() + "column: 2");
                            continue;
                        }

                        NumBitsValue = ushort.Parse(RamTabDataGridView.Rows[i].Cells[2].Value.ToString(), NumberStyles.Integer);
                        // The address is parsed by the grid's current format, so the toggle button
                        // text and the cell text must agree.
                        if (RamTabHexToDecButton.Text == "Decimal")
                            RamAddrValue = ushort.Parse(RamTabDataGridView.Rows[i].Cells[1].Value.ToString(), System.Globalization.NumberStyles.Integer);
                        else
                            RamAddrValue = ushort.Parse(RamTabDataGridView.Rows[i].Cells[1].Value.ToString().Replace("0x", "00").Replace("0X", "00"), System.Globalization.NumberStyles.HexNumber);
                        
                        // Widths up to 8 bits use the byte read, up to 16 the word read, and
                        // anything wider reads three bytes.
                        if (NumBitsValue <= 8)
                        {
                            success &= selectedDevice.readData((MAX40109_Device.RAM)RamAddrValue, out byteRegisterValue);
                            intRegisterValue = byteRegisterValue;
                        }
                        else if (NumBitsValue <= 16)
                        {
                            success &= selectedDevice.readData((MAX40109_Device.RAM)RamAddrValue, out registerValue);
                            intRegisterValue = registerValue;
                        }
                        else
                        {
                            byte[] rx_data;
                            rx_data = selectedDevice.readData((MAX40109_Device.RAM)RamAddrValue, 3);
                            if (rx_data == null)
                            {
                                success = false;
                            }
                            else
                            {
                                // The three bytes are joined with the first as the highest; {0x12,
                                // 0x34, 0x56} gives 0x123456.
                                intRegisterValue = (rx_data[0] << 16) + (rx_data[1] << 8) + (rx_data[2] << 0);
                                success = true;
                            }
                        }

                        // The first failed read logs its address and ends the loop; rows already
                        // read keep their new values.
                        if (success == false)
                        {
                            AddTextToStatusLog("RAM 0x" + RamAddrValue.ToString("X2") + "read failed");
                            return;
                        }
                            // Masks to the row width; a 12-bit row read as 0xABCD shows 0xBCD.
                            intRegisterValue &= ((int)Math.Pow(2, NumBitsValue) - 1);
                        if (RamTabHexToDecButton.Text == "Decimal")
                                RamTabDataGridView.Rows[i].Cells[4].Value = intRegisterValue.ToString();
                        else
                        {
                            // One hex digit per 4 bits of width, up to six digits for 24 bits.
                            if(NumBitsValue <= 4)
                                RamTabDataGridView.Rows[i].Cells[4].Value = "0x" + intRegisterValue.ToString("X1");
                            else if(NumBitsValue <= 8)
                                RamTabDataGridView.Rows[i].Cells[4].Value = "0x" + intRegisterValue.ToString("X2");
                            else if (NumBitsValue <= 12)
                                RamTabDataGridView.Rows[i].Cells[4].Value = "0x" + intRegisterValue.ToString("X3");
                            else if (NumBitsValue <= 16)
                                RamTabDataGridView.Rows[i].Cells[4].Value = "0x" + intRegisterValue.ToString("X4");
                            else if (NumBitsValue <= 20)
                                RamTabDataGridView.Rows[i].Cells[4].Value = "0x" + intRegisterValue.ToString("X5");
                            else if (NumBitsValue <= 24)
                                RamTabDataGridView.Rows[i].Cells[4].Value = "0x" + intRegisterValue.ToString("X6");
                        }
                    }
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Exception occured while reading device RAM. Please try again\nException trace: " + ex.ToString());
                Cursor.Current = Cursors.Default;
            }


        }

        /// <summary>
        /// Writes the value of each selected RAM row to the device, parsing cells by the grid's
        /// current format and sizing the write by the row's bit width.
        /// </summary>
        private void RamWriteButton_Click(object sender, EventArgs e)
        {
            bool success = true;
            if (!isConnected())
            {
                AddTextToStatusLog("EV Kit not found.");
                return;
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                for (int i = 0; i < RamTabDataGridView.RowCount; i++)
                {
                    if (RamTabDataGridView.Rows[i].Cells[5].Value != null
                        && (bool)RamTabDataGridView.Rows[i].Cells[5].Value)
                    {
                        // Unlike the read handler, a row missing its address, width or value stops
                        // the whole write loop.
                        if (RamTabDataGridView.Rows[i].Cells[1].Value == null
                            || RamTabDataGridView.Rows[i].Cells[2].Value == null
                            || RamTabDataGridView.Rows[i].Cells[4].Value == null)
                        {
                            System.Windows.Forms.MessageBox.Show("Ram Write button error, value is null. index: " + i.ToString());
                            return;
                        }

                        ushort NumBitsValue = ushort.Parse(RamTabDataGridView.Rows[i].Cells[2].Value.ToString(), NumberStyles.Integer);

                        ushort RamAddrValue;
                        int intRegisterValue;
                        // The address and value are parsed in the same format, taken from the
                        // toggle button text.
                        if (RamTabHexToDecButton.Text == "Decimal")
                        {
                            RamAddrValue = ushort.Parse(RamTabDataGridView.Rows[i].Cells[1].Value.ToString(), System.Globalization.NumberStyles.Integer);
                            intRegisterValue = int.Parse(RamTabDataGridView.Rows[i].Cells[4].Value.ToString(), System.Globalization.NumberStyles.Integer);
                        }
                        else
                        {
                            RamAddrValue = ushort.Parse(RamTabDataGridView.Rows[i].Cells[1].Value.ToString().Replace("0x", "00").Replace("0X", "00"), System.Globalization.NumberStyles.HexNumber);
                            intRegisterValue = int.Parse(RamTabDataGridView.Rows[i].Cells[4].Value.ToString().Replace("0x", "00").Replace("0X", "00"), System.Globalization.NumberStyles.HexNumber);
                        }

                        if (NumBitsValue <= 8)
                        {
                            // The byte cast keeps only the low 8 bits of the parsed value; 0x1FF
                            // is sent as 0xFF.
                            success &= selectedDevice.writeData((byte)RamAddrValue, (byte)intRegisterValue);
                        }
                        else if (NumBitsValue <= 16)
                        {
                            success &= selectedDevice.writeData((byte)RamAddrValue, (ushort)intRegisterValue);
                        }
                        else
                        {
                            // Rows wider than 16 bits send three bytes, least significant first:
                            // 0x123456 goes out as {0x56, 0x34, 0x12}.
                            byte[] tx_data = new byte[3];
                            tx_data[0] = (byte)(intRegisterValue & 0x0ff);
                            tx_data[1] = (byte)((intRegisterValue >> 8) & 0x0ff);
                            tx_data[2] = (byte)((intRegisterValue >> 16) & 0x0ff);
                            success = selectedDevice.writeData((byte)RamAddrValue, tx_data);
                        }
                        // The first failed write logs its address and stops; later rows are not
                        // written.
                        if (success == false)
                        {
                            AddTextToStatusLog("Failed to write to address 0x" + RamAddrValue.ToString("X2"));
                            return;
                        }
                    }
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Exception occured while reading device RAM. Please try again\nException trace: " + ex.ToString());
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Reads each selected MTP row indirectly through three RAM registers, masks the 16-bit
        /// result to the row width and shows it in the grid's current format.
        /// </summary>
        private void MtpReadButton_Click(object sender, EventArgs e)
        {
            bool success = true;
            if (!isConnected())
            {
                AddTextToStatusLog("EV Kit not found.");
                return;
            }

            ushort registerValue, RegisterOffset;
            // The wait cursor is set before the try, and the success path and the catch both
            // restore it.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                for (int i = 0; i < MtpTabDataGridView.RowCount; i++)
                {
                    // Any row whose selection cell is set, checked or not, has its address and
                    // width cells checked; only checked rows are read.
                    if (MtpTabDataGridView.Rows[i].Cells[5].Value != null )
                    {
                        if (MtpTabDataGridView.Rows[i].Cells[1].Value == null)
                        {
                            System.Windows.Forms.MessageBox.Show("Mpt Read button error, value is null. index. row: " + i.ToString() + "column: 1");
                            continue;
                        }
                        if (MtpTabDataGridView.Rows[i].Cells[2].Value == null)
                        {
                            System.Windows.Forms.MessageBox.Show("Mpt Read button error, value is null. index. row: " + i.ToString() + "column: 2");
                            continue;
                        }

                        if ((bool)MtpTabDataGridView.Rows[i].Cells[5].Value)
                        {
                            ushort NumBitsValue = ushort.Parse(MtpTabDataGridView.Rows[i].Cells[2].Value.ToString(), NumberStyles.Integer);
                            
                            if (MtpTabHexToDecButton.Text == "Decimal")
                                RegisterOffset = ushort.Parse(MtpTabDataGridView.Rows[i].Cells[1].Value.ToString(), System.Globalization.NumberStyles.Integer);
                            else
                                RegisterOffset = ushort.Parse(MtpTabDataGridView.Rows[i].Cells[1].Value.ToString().Replace("0x", "00").Replace("0X", "00"), System.Globalization.NumberStyles.HexNumber);
                            
                            // The order matters: the protocol mode is set, then the offset is
                            // written, then the data register is read; the &= lets all three steps
                            // run and reports any failure afterward.
                            success &= selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_PROT_MODE_WDATA, MAX40109_Device.MTP_PROT_MODE);
                            success &= selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_PROT_MODE_ADDR, (byte)RegisterOffset);
                            // The result comes back as 16 bits whatever the row width, so the
                            // width only limits the mask below.
                            success &= selectedDevice.readData(MAX40109_Device.RAM.MTP_PROT_RDATA, out registerValue);

                            if (success == false)
                            {
                                AddTextToStatusLog("MTP, Read from 0x" + RegisterOffset.ToString("X2") + " failed");
                                return;
                            }

                            // Masks to the row width; a 10-bit row read as 0xFC12 shows 0x012, and
                            // widths above 16 bits keep all 16 bits.
                            registerValue &= (ushort)(Math.Pow(2, NumBitsValue) - 1);
                            if (MtpTabHexToDecButton.Text == "Decimal")
                                MtpTabDataGridView.Rows[i].Cells[4].Value = registerValue.ToString();
                            else
                            {
                                // Hex text gets one digit per 4 bits of width, up to four digits.
                                if (NumBitsValue <= 4)
                                    MtpTabDataGridView.Rows[i].Cells[4].Value = "0x" + registerValue.ToString("X1");
                                else if (NumBitsValue <= 8)
                                    MtpTabDataGridView.Rows[i].Cells[4].Value = "0x" + registerValue.ToString("X2");
                                else if (NumBitsValue <= 12)
                                    MtpTabDataGridView.Rows[i].Cells[4].Value = "0x" + registerValue.ToString("X3");
                                else if (NumBitsValue <= 16)
                                    MtpTabDataGridView.Rows[i].Cells[4].Value = "0x" + registerValue.ToString("X4");
                            }

                        }
                    }
                }

                // Restores the normal cursor once every selected row has been read.
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Exception occured while reading device MTP. Please try again\nException trace: " + ex.ToString());
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
