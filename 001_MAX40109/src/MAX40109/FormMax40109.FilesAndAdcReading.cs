/*
 * Handles the register, interface, MTP and ADC actions of the main form: it saves and loads the
 * MTP or RAM register grid as a CSV with two header lines, switches the device interface after a
 * modal confirmation dialog, burns checked MTP rows to the device, and collects ADC readings into
 * four history arrays for the scope. The grid handlers share one convention: when a tab's
 * hex/decimal button reads "Decimal" the address and value cells hold decimal text, otherwise hex
 * text with an optional 0x prefix, and the CSV stores address and value in decimal. ADC data flows
 * from adcReadTimer_Tick, started by adcContReadButton_Click, into updateAdcReadingTab, which
 * appends to the histories and advances dataValueCounter and read_call_cnt. demoPlotButton_Click
 * feeds the same histories with made-up values, and cbNumSamples_SelectedIndexChanged re-windows
 * what is plotted. The histories hold MAX_SAMPLES entries and become a shift-left buffer once
 * dataValueCounter passes MAX_SAMPLES.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Globalization;
using MaximStyle;
using LookAndFeel;

namespace MAX40109
{
    public partial class FormMax40109 : Form
    {
        #region MTP/RAM Tab Methods

        /// <summary>
        /// Writes the visible rows of the MTP or RAM grid to a CSV: a tab-specific name line, a
        /// column-name line, then one line per row with name, address, bit count, access and value.
        /// In hex display mode the address and value cells are parsed as hex and written as
        /// decimal, so a saved file reads back the same in either display mode; for example "0x1F"
        /// in hex mode is saved as 31.
        /// </summary>
        private void saveToFileButton_Click(object sender, EventArgs e)
        {
            int addressValue;
            string headerName;
            string fileName;

            //Define tabs
            DataGridView dataGrid;
            ADIButton hexDecButton;

            //MTP Tab
            if (sender == MtpSaveToFileButton)
            {
                // The sender picks the tab; any sender other than the MTP save button takes the
                // RAM settings below, so one handler serves both buttons.
                dataGrid = MtpTabDataGridView;
                hexDecButton = MtpTabHexToDecButton;
                // readFromFileButton_Click checks the first line with Contains, so a file saved
                // from the MTP tab is rejected on the RAM tab and the other way round.
                headerName = "MAX40109Mtp";
                fileName = "MAX40109_MTP.csv";
            }
            //RAM Tab
            else
            {
                // Everything that is not the MTP button is treated as the RAM tab's save button.
                dataGrid = RamTabDataGridView;
                hexDecButton = RamTabHexToDecButton;
                headerName = "MAX40109Ram";
                fileName = "MAX40109_RAM.csv";
            }

            //Get the location to save the config file            
            ClassFileIO fileCommands = new ClassFileIO();
            string saveFileName = System.IO.Directory.GetCurrentDirectory() + fileName;
            // The dialog fills saveFileName through the out parameter; on cancel or close nothing
            // is written.
            if(fileCommands.ShowDialogGetSaveFileName(out saveFileName, "Comma Seperated Values |*.CSV") != DialogResult.OK)
            {
                return;
            }

            //Initialize writer
            TextWriter textWriter = File.CreateText(saveFileName);
            // This name line must come first; the loader rejects files whose first line does not
            // contain it.
            textWriter.WriteLine(headerName);
            textWriter.Flush();
            // The loader skips this line unread, so its text is free but it must stay exactly one
            // line.
            textWriter.WriteLine("Reg,Addr,Num of Bits,R/W,Value");

            //Go throug data grid rows through columns and write all values to file
            for (var row = 0; row < dataGrid.RowCount; row++)
            {
                // Flushing each pass pushes finished lines to disk, so the lines before a failing
                // row remain in the file if the loop stops early.
                textWriter.Flush();
                //Check for null
                if (dataGrid.Rows[row].Cells[0].Value == null || dataGrid.Rows[row].Cells[1].Value == null ||
                    dataGrid.Rows[row].Cells[2].Value == null || dataGrid.Rows[row].Cells[3].Value == null || dataGrid.Rows[row].Cells[4].Value == null)
                {
                    // A row with any empty cell ends the save here: the writer is closed with only
                    // the rows before it in the file, and the index shown is zero-based.
                    textWriter.Close();
                    MessageBox.Show("Save to file error value is null. index: " + row);
                    return;
                }

                //Read the text
                if (hexDecButton.Text == "Decimal")
                {
                    // Decimal mode: the cells already hold decimal text, so they are joined with
                    // commas as they stand.
                    textWriter.WriteLine(dataGrid.Rows[row].Cells[0].Value + "," + dataGrid.Rows[row].Cells[1].Value + "," +
                                        dataGrid.Rows[row].Cells[2].Value + "," + dataGrid.Rows[row].Cells[3].Value + "," + dataGrid.Rows[row].Cells[4].Value);
                }
                else
                {
                    // "0x" is turned into "00" so the hex parser accepts it without changing the
                    // value, e.g. "0x1A" becomes "001A", which parses to 26; text that is not hex
                    // throws here.
                    addressValue = int.Parse(dataGrid.Rows[row].Cells[1].Value.ToString().Replace("0x", "00").Replace("0X", "00"), System.Globalization.NumberStyles.HexNumber);
                    // The value cell gets the same hex-to-decimal treatment as the address.
                    int cellValue = int.Parse(dataGrid.Rows[row].Cells[4].Value.ToString().Replace("0x", "00").Replace("0X", "00"), System.Globalization.NumberStyles.HexNumber);
                    textWriter.WriteLine(dataGrid.Rows[row].Cells[0].Value + "," + addressValue + "," +
                                        dataGrid.Rows[row].Cells[2].Value + "," + dataGrid.Rows[row].Cells[3].Value + "," + cellValue);
                }
            }

            //Close and dispose
            textWriter.Close();

            // Write to status log
            if (sender == MtpSaveToFileButton)
            {
                // Status line names the full path picked in the dialog.
                AddTextToStatusLog("Saved MTP to " + saveFileName);
            }
            else
            {
                AddTextToStatusLog("Saved RAM to " + saveFileName);
            }
        }

        /// <summary>
        /// Loads a CSV made by saveToFileButton_Click into the grid of the clicked tab. For each
        /// data line it scans every grid row, parses the row's address cell in the current display
        /// base, and where it equals the line's decimal address it rewrites only the value cell;
        /// the name, bit-count and access columns in the file are not copied. Fields are found by
        /// position: address is field 1, bit count field 2 and value field 4.
        /// </summary>
        private void readFromFileButton_Click(object sender, EventArgs e)
        {
            int regValue, numBits, fileValue;
            string headerName;

            //Define tabs
            DataGridView dataGrid;
            ADIButton hexDecButton;

            //MTP Tab
            if (sender == MtpReadFromFileButton)
            {
                // MTP button; any other sender uses the RAM grid and header below.
                dataGrid = MtpTabDataGridView;
                hexDecButton = MtpTabHexToDecButton;
                headerName = "MAX40109Mtp";
            }
            //RAM Tab
            else
            {
                dataGrid = RamTabDataGridView;
                hexDecButton = RamTabHexToDecButton;
                headerName = "MAX40109Ram";
            }

            //Get location for config file
            ClassFileIO fileCommands = new ClassFileIO();            
            string readFileName = System.IO.Directory.GetCurrentDirectory();
            // On cancel the handler returns before opening anything.
            if (fileCommands.ShowDialogGetOpenFileName(out readFileName, "Comma Seperated Values |*.CSV") != DialogResult.OK)
            {
                return;
            }

            //Open csv
            TextReader textReader = null;
            // Only IOException is caught, shown as "File in use"; other open errors are not caught
            // here.
            try
            {
                textReader = File.OpenText(readFileName);
            }
            catch (IOException ioE)
            {
                // The title assumes a locked file, but the text shown is the exception's own
                // message.
                MessageBox.Show(ioE.Message, "File in use!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Check for correct file format
            if (!(textReader.ReadLine()?.Contains(headerName) ?? false))
            {
                // The reader is disposed before the message so the file is not held open while the
                // box is up.
                textReader.Dispose();
                MessageBox.Show("Selected file is not in MAX40109 configuration format!", "Incorrect file!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Remove value names
            textReader.ReadLine();

            //Read csv until end of file
            while (textReader.Peek() != -1)
            {
                // Each data line has its own try, so a malformed line is skipped and the loop goes
                // on with the next one.
                try
                {
                    // ReadLine runs before anything can throw, so a bad line is consumed and
                    // cannot make the loop spin on it.
                    string line = textReader.ReadLine();
                    // A plain comma split; a comma inside a field would shift the positions used
                    // below.
                    string[] lineElements = line.Split(',');

                    //Check through registers to find matching and update accordingly
                    for (var row = 0; row < dataGrid.RowCount; row++)
                    {
                        //Check for null
                        if (dataGrid.Rows[row].Cells[1].Value == null)
                        {
                            // The message appears for this row once per data line in the file, and
                            // the row is then left alone.
                            MessageBox.Show("Read from file error, value is null. index: " + row);
                            continue;
                        }

                        // Check Reg value
                        if (hexDecButton.Text == "Decimal")
                        {
                            regValue = Int32.Parse(dataGrid.Rows[row].Cells[1].Value.ToString(), NumberStyles.Integer);
                            regValue = (ushort)Convert.ToUInt32(dataGrid.Rows[row].Cells[1].Value.ToString());
                        }
                        else
                        {
                            // Hex mode: same 0x-to-00 trick as in the save, e.g. "0x2C" gives 44,
                            // to compare with the decimal address in the file.
                            regValue = Int32.Parse(dataGrid.Rows[row].Cells[1].Value.ToString().Replace("0x", "00").Replace("0X", "00"), NumberStyles.HexNumber);
                        }

                        //Found match
                        if (regValue == Int32.Parse(lineElements[1], NumberStyles.Integer))
                        {
                            //Write the value to the grid
                            if (hexDecButton.Text == "Decimal")
                            {
                                // Decimal mode copies the value text from the file into the cell
                                // unchanged.
                                dataGrid.Rows[row].Cells[4].Value = lineElements[4];
                            }
                            else
                            {
                                //Save the value from the file
                                numBits = (ushort)Convert.ToUInt32(lineElements[2]);
                                // Bit count and value from the file decide the hex width, and both
                                // pass through ushort, so only the low 16 bits are kept.
                                fileValue = (ushort)Convert.ToUInt32(lineElements[4]);

                                // Convert back to hex
                                if (numBits <= 4)
                                    dataGrid.Rows[row].Cells[4].Value = "0x" + fileValue.ToString("X1");
                                else if (numBits <= 8)
                                    dataGrid.Rows[row].Cells[4].Value = "0x" + fileValue.ToString("X2");
                                else if (numBits <= 12)
                                    dataGrid.Rows[row].Cells[4].Value = "0x" + fileValue.ToString("X3");
                                else if (numBits <= 16)
                                    dataGrid.Rows[row].Cells[4].Value = "0x" + fileValue.ToString("X4");
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            //Close textReader
            textReader.Dispose();
        }

        #endregion

        #region Interface Selection

        //Interface Connection setup
        private void interfaceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Return if form active
            if ((i2CJumperVerificationForm != null) && (!i2CJumperVerificationForm.IsDisposed))
            {
                // While a jumper-verification dialog is still alive, further selection changes are
                // ignored here.
                return;
            }

            // Index 3 is the VDDHV 1-Wire choice, which opens its settings dialog; the other
            // indexes open the jumper-verification dialog with the chosen index.
            if (interfaceComboBox.SelectedIndex == 3)
            {
                // A new settings dialog is built on each selection, with the current device and
                // this form.
                vddhvOwSettingsForm = new VddhvOwSettings(selectedDevice, this);

                //Show form
                if (vddhvOwSettingsForm.ShowDialog() != DialogResult.OK)
                {
                    // Cancel path: the dialog is dropped so the next selection starts fresh.
                    vddhvOwSettingsForm.Close();
                    vddhvOwSettingsForm.Dispose();
                    vddhvOwSettingsForm = null;
                    AddTextToStatusLog("Initiate the SW Module First!");

                    // With no device there is no earlier interface to go back to, so the combo box
                    // keeps the new, unconfirmed choice.
                    if (selectedDevice == null)
                        return;

                    //Return back to previous interface select
                    interfaceComboBox.SelectedIndexChanged -= new EventHandler(interfaceComboBox_SelectedIndexChanged);
                    // The handler is detached around this assignment so setting the index back
                    // does not run this method again and open a second dialog.
                    interfaceComboBox.SelectedIndex = (int)selectedDevice.selectedInterface;
                    interfaceComboBox.SelectedIndexChanged += new EventHandler(interfaceComboBox_SelectedIndexChanged);

                    //Return from this event
                    return;
                }
            }
            else
            {
                //Make new form
				i2CJumperVerificationForm = new i2cJumperVerificationForm(interfaceComboBox.SelectedIndex);

                //Show form
                if (i2CJumperVerificationForm.ShowDialog() != DialogResult.OK)
                {
                    // Cancel path of the jumper check, handled the same way as the VDDHV branch
                    // but without a status message.
                    i2CJumperVerificationForm.Close();
                    i2CJumperVerificationForm.Dispose();
                    i2CJumperVerificationForm = null;

                    // No device means no stored interface, so the new selection stays shown.
                    if (selectedDevice == null)
                        return;

                    //Return back to previous interface select
                    interfaceComboBox.SelectedIndexChanged -= new EventHandler(interfaceComboBox_SelectedIndexChanged);
                    // Puts the combo box back on the device's stored interface without firing this
                    // handler again.
                    interfaceComboBox.SelectedIndex = (int)selectedDevice.selectedInterface;
                    interfaceComboBox.SelectedIndexChanged += new EventHandler(interfaceComboBox_SelectedIndexChanged);

                    //Return from this event
                    return;
                }
            }

            //Save the interface select, spi, i2c2, ds, ow
            if (selectedDevice != null)
            {
                // The combo index is cast straight to the device's INTERFACE enum, so the item
                // order must match the enum's order.
                selectedDevice.selectedInterface = (MAX40109_Device.INTERFACE)interfaceComboBox.SelectedIndex;
            }

            //Add Message to status log
            if (interfaceComboBox.SelectedIndex == 0)
            {
                // Index 0 is logged as 1-Wire, 1 as SPI, 2 as I2C and 3 as VDDHV 1-Wire.
                AddTextToStatusLog("1-Wire Selected");
            }
            else if (interfaceComboBox.SelectedIndex == 1)
            {
                AddTextToStatusLog("SPI Selected");
            }
            else if (interfaceComboBox.SelectedIndex == 2)
            {
                AddTextToStatusLog("I2C Selected");
                // The device's I2C address is logged as two hex digits, e.g. 0x48.
                if (selectedDevice != null)
                    AddTextToStatusLog("Slave Address: 0x" + selectedDevice.I2CSlaveAddress.ToString("X2"));
            }
            else if (interfaceComboBox.SelectedIndex == 3)
            {
                AddTextToStatusLog("VDDHV 1-Wire Selected");
            }

            //Dispose the form because it's a modal window
            if (i2CJumperVerificationForm != null)
                i2CJumperVerificationForm.Dispose();
            // After a confirmed change both dialogs are released and set to null, so the guard at
            // the top lets the next change through and builds new dialogs.
            i2CJumperVerificationForm = null;

            //Dispose the form because it's a modal window
            if (vddhvOwSettingsForm != null)
                vddhvOwSettingsForm.Dispose();
            // Nulling the field keeps a disposed settings dialog from being reused on the next
            // change.
            vddhvOwSettingsForm = null;
        }

        #endregion

        #region ADC Tab Methods
        /// <summary>
        /// Adds one made-up sample to each of the four histories and redraws the scope, to show the
        /// plot without a device. The values come from read_call_cnt: at a count of 5 they are
        /// uncalibrated pressure 6, uncalibrated temperature 11, calibrated pressure 5 and
        /// calibrated temperature 10. Channel 0 shows calibrated temperature, 1 calibrated
        /// pressure, 2 uncalibrated temperature and 3 uncalibrated pressure, the same mapping used
        /// when re-windowing.
        /// </summary>
        private void demoPlotButton_Click(object sender, EventArgs e)
        {
            ushort UC_Pressure = (ushort)(read_call_cnt + 1);
            ushort UC_Temperature = (ushort)(read_call_cnt * 2 + 1);
            ushort C_Pressure = read_call_cnt;
            ushort C_Temperature = (ushort)(read_call_cnt * 2);

            // The checkbox is applied on every sample, so toggling it takes effect at the next
            // one.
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

            // Channel 0's size is the number of points plotted last time, before this sample is
            // added.
            uint numDataPlots = Convert.ToUInt32(scope_Scope.Channels[0].Data.GetSize());

            // The window size is read from the combo box text, so that text must be an integer.
            int numSamples = Convert.ToInt32(cbNumSamples.Text);

            // Counter runs from 1, so the new sample goes to index dataValueCounter - 1.
            dataValueCounter++; // increment the x axis counter
            
            // The x axis shows at least 0..15; past 16 points it grows to the number already
            // plotted minus one.
            if (numDataPlots < 16)
            {
                scope_Scope.XAxis.Max.DataValue = 15;
                scope_Scope.XAxis.Max.Value = 15;
                scope_Scope.XAxis.Max.Tick.Value = 15;
            }
            else
            {
                scope_Scope.XAxis.Max.DataValue = numDataPlots - 1;
                scope_Scope.XAxis.Max.Value = numDataPlots - 1;
                scope_Scope.XAxis.Max.Tick.Value = numDataPlots - 1;
            }

            // Three cases: the history is full, the display window is full, or neither; for
            // example with a window of 100 and a counter of 150, the middle case plots indexes 50
            // to 149.
            if (numDataPlots >= numSamples || dataValueCounter > MAX_SAMPLES)
            {
                if (dataValueCounter > MAX_SAMPLES)
                {
                    // Full history: every entry moves down by one, dropping the oldest, and the
                    // new sample takes the last slot.
                    for (int i = 0; i < MAX_SAMPLES - 1; i++)
                    {
                        MAX40109_UC_pressure_sample_history[i] = MAX40109_UC_pressure_sample_history[i + 1];
                        MAX40109_UC_temperature_sample_history[i] = MAX40109_UC_temperature_sample_history[i + 1];
                        MAX40109_C_pressure_sample_history[i] = MAX40109_C_pressure_sample_history[i + 1];
                        MAX40109_C_temperature_sample_history[i] = MAX40109_C_temperature_sample_history[i + 1];
                    }
                    MAX40109_UC_pressure_sample_history[MAX_SAMPLES - 1] = UC_Pressure;
                    MAX40109_UC_temperature_sample_history[MAX_SAMPLES - 1] = UC_Temperature;
                    MAX40109_C_pressure_sample_history[MAX_SAMPLES - 1] = C_Pressure;
                    MAX40109_C_temperature_sample_history[MAX_SAMPLES - 1] = C_Temperature;

                    // In the full case every channel shows all MAX_SAMPLES entries, not just the
                    // last numSamples.
                    scope_Scope.Channels[0].Data.Clear();
                    scope_Scope.Channels[0].Data.SetYData(MAX40109_C_temperature_sample_history);
                    scope_Scope.Channels[1].Data.Clear();                                     
                    scope_Scope.Channels[1].Data.SetYData(MAX40109_C_pressure_sample_history);
                    scope_Scope.Channels[2].Data.Clear();                                                 
                    scope_Scope.Channels[2].Data.SetYData(MAX40109_UC_temperature_sample_history);  
                    scope_Scope.Channels[3].Data.Clear();                                                 
                    scope_Scope.Channels[3].Data.SetYData(MAX40109_UC_pressure_sample_history);
                }
                else
                {
                    MAX40109_UC_pressure_sample_history[dataValueCounter - 1] = UC_Pressure;
                    MAX40109_UC_temperature_sample_history[dataValueCounter - 1] = UC_Temperature;
                    MAX40109_C_pressure_sample_history[dataValueCounter - 1] = C_Pressure;
                    MAX40109_C_temperature_sample_history[dataValueCounter - 1] = C_Temperature;

                    scope_Scope.Channels[0].Data.Clear();
                    // Window full: plot the numSamples entries ending at the new sample, starting
                    // at dataValueCounter - numSamples.
                    scope_Scope.Channels[0].Data.SetYData(MAX40109_C_temperature_sample_history, Convert.ToUInt32(dataValueCounter - numSamples), (uint)numSamples);
                    scope_Scope.Channels[1].Data.Clear();
                    scope_Scope.Channels[1].Data.SetYData(MAX40109_C_pressure_sample_history, Convert.ToUInt32(dataValueCounter - numSamples), (uint)numSamples);
                    scope_Scope.Channels[2].Data.Clear();
                    scope_Scope.Channels[2].Data.SetYData(MAX40109_UC_temperature_sample_history, Convert.ToUInt32(dataValueCounter - numSamples), (uint)numSamples);
                    scope_Scope.Channels[3].Data.Clear();
                    scope_Scope.Channels[3].Data.SetYData(MAX40109_UC_pressure_sample_history, Convert.ToUInt32(dataValueCounter - numSamples), (uint)numSamples);
                }
            }
            else
            {
                // Fewer samples than the window: store in the next free slot and plot from zero.
                MAX40109_UC_pressure_sample_history[dataValueCounter - 1] = UC_Pressure;
                MAX40109_UC_temperature_sample_history[dataValueCounter - 1] = UC_Temperature;
                MAX40109_C_pressure_sample_history[dataValueCounter - 1] = C_Pressure;
                MAX40109_C_temperature_sample_history[dataValueCounter - 1] = C_Temperature;

                scope_Scope.Channels[0].Data.Clear();
                scope_Scope.Channels[1].Data.Clear();
                scope_Scope.Channels[2].Data.Clear();
                scope_Scope.Channels[3].Data.Clear();
                // Until a full window exists, the plot starts at index 0 and takes every sample
                // so far, the one just stored included.
                scope_Scope.Channels[0].Data.SetYData(MAX40109_C_temperature_sample_history, 0, dataValueCounter);
                scope_Scope.Channels[1].Data.SetYData(MAX40109_C_pressure_sample_history, 0, dataValueCounter);
                scope_Scope.Channels[2].Data.SetYData(MAX40109_UC_temperature_sample_history, 0, dataValueCounter);
                scope_Scope.Channels[3].Data.SetYData(MAX40109_UC_pressure_sample_history, 0, dataValueCounter);
            }
            // read_call_cnt is also advanced by updateAdcReadingTab, so demo and real samples
            // share one count.
            read_call_cnt++;
            exportRichTextBox.Text = read_call_cnt.ToString() + " Samples";
        }

        private void adcPowerMaximToggleButton_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void channelsLabel_Click(object sender, EventArgs e)
        {

        }

        private void shutdownToggleButton_CheckedChanged(object sender, EventArgs e)
        {

        }
    
        #endregion
        //End ADC Tab

        #region Form Pop-ups
        private void sendCommandToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Return if board is not selected
            if (!isConnected())
            {
                // Without a connected board the register window is not opened.
                AddTextToStatusLog("EV Kit not found.");
                return;
            }

            // Only one register window at a time: while an undisposed one exists, the click does
            // nothing.
            if ((registerReadWriteForm != null) && (!registerReadWriteForm.IsDisposed))
            {
                return;
            }

            //Make form
            registerReadWriteForm = new FormRegisterReadWrite(selectedDevice, this);

            //Show the form
            registerReadWriteForm.Show();
        }
        /// <summary>
        /// Opens the serial-settings window modelessly, with the same board check and one-window
        /// guard as the register window.
        /// </summary>
        private void serialSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Return if board is not selected
            if (!isConnected())
            {
                AddTextToStatusLog("EV Kit not found.");
                return;
            }

            //Check if already a form is opened
            if ((serialSettingsForm != null) && (!serialSettingsForm.IsDisposed))
            {
                // A settings window already open and not disposed blocks a second one.
                return;
            }

            //Make form
            serialSettingsForm = new FormSerialSettings(selectedDevice);

            //Show the form
            serialSettingsForm.Show();
        }
        #endregion

        #region MTP Tab methods

        #region MTP Burning
        /// <summary>
        /// Programs the MTP from the MTP grid: each row whose checkbox in column 5 is ticked and
        /// whose address, bit-count and value cells are filled is written to the device. For each
        /// row the address goes to MTP_ADDR, the value to MTP_DATA0 and then MTP_PROGRAM to
        /// MTP_CONTROL. The first failed write stops the loop; the rows before it stay programmed.
        /// </summary>
        private void MtpBurnButton_Click(object sender, EventArgs e)
        {
            // This flag stays true only while every write has succeeded. The &= below keeps it
            // false after the first failure.
            bool allWritten = true;
            int value;
            ushort regValue;

            //Return if board is not selected
            if (!isConnected())
            {
                // Nothing is written unless a board is connected.
                AddTextToStatusLog("EV Kit not found.");
                return;
            }

            // A parse error on any row jumps to the catch below and stops the remaining rows.
            try
            {
                //Change mouse cursor
                Cursor.Current = Cursors.WaitCursor;

                //Save the values from the array in the MTP tab
                for (int index = 0; index < MtpTabDataGridView.RowCount; index++)
                {
                    // Rows with an empty checkbox, value, bit-count or address cell are passed
                    // over without a message.
                    if (MtpTabDataGridView.Rows[index].Cells[5].Value == null ||
                        MtpTabDataGridView.Rows[index].Cells[4].Value == null ||
                        MtpTabDataGridView.Rows[index].Cells[2].Value == null ||
                        MtpTabDataGridView.Rows[index].Cells[1].Value == null)
                    {
                        //Continue to next row
                        continue;
                    }

                    // The checkbox cell holds a bool; unticked rows are not burned.
                    if ((bool)MtpTabDataGridView.Rows[index].Cells[5].Value == false)
                    {
                        //Skip writing
                        continue;
                    }

                    //Write to the registers
                    ushort numBits = UInt16.Parse(MtpTabDataGridView.Rows[index].Cells[2].Value.ToString(), System.Globalization.NumberStyles.Integer);

                    //Don't read the MTP addresses to save accesses
                    if (MtpTabHexToDecButton.Text == "Decimal")
                    {
                        // Decimal display: address and value are plain integers.
                        regValue = UInt16.Parse(MtpTabDataGridView.Rows[index].Cells[1].Value.ToString(), System.Globalization.NumberStyles.Integer);
                        value = Int32.Parse(MtpTabDataGridView.Rows[index].Cells[4].Value.ToString(), System.Globalization.NumberStyles.Integer);
                    }
                    else
                    {
                        // Hex display: "0x" becomes "00" before the hex parse, e.g. "0x3F" gives
                        // 63.
                        regValue = UInt16.Parse(MtpTabDataGridView.Rows[index].Cells[1].Value.ToString().Replace("0x", "00").Replace("0X", "00"), System.Globalization.NumberStyles.HexNumber);
                        value = Int32.Parse(MtpTabDataGridView.Rows[index].Cells[4].Value.ToString().Replace("0x", "00").Replace("0X", "00"), System.Globalization.NumberStyles.HexNumber);
                    }

                    //Write to the device
                    allWritten &= selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_ADDR, (byte)regValue);
                    // &= evaluates its right side even when the flag is already false, so the data
                    // and control writes are still sent after a failed address write.
                    allWritten &= selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_DATA0, (ushort)value);
                    // The program command is written last, after the address and data registers
                    // have been set for this row.
                    allWritten &= selectedDevice.writeData((byte)MAX40109_Device.RAM.MTP_CONTROL, MAX40109_Device.MTP_PROGRAM);

                    //Check for errors
                    if (allWritten == false)
                    {
                        // The address is logged in hex with at least two digits.
                        AddTextToStatusLog("MTP, Failed to write to address 0x" + regValue.ToString("X2"));
                        return;
                    }
                }
                //Restore mouse cursor
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exceptionE)
            {
                // Any exception, such as a bad number in a cell, is shown with its full trace and
                // the cursor is put back.
                MessageBox.Show("Exception occured while reading device MTP. Please try again\nException trace: " + exceptionE.ToString());
                //Restore mouse cursor
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region FormClosing

        /// <summary>
        /// Closes the board connection when the form closes and clears the field so it is not
        /// closed twice.
        /// </summary>
        private void FormMax40109_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bridge666FTHR != null)
            {
                bridge666FTHR.close();
                bridge666FTHR = null;
            }
        }

        #endregion
        
        #endregion
        /// <summary>
        /// Redraws the scope from the stored histories when the window size changes, without adding
        /// a sample. Each channel is drawn only if its checkbox is ticked and cleared otherwise.
        /// Once the history is full the window is the last numSamples entries, starting at
        /// MAX_SAMPLES - numSamples; before that it ends at the newest sample, e.g. numSamples 50
        /// and dataValueCounter 80 plot indexes 30 to 79; with fewer samples than the window all of
        /// them are plotted from zero.
        /// </summary>
        private void cbNumSamples_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new window size is taken from the combo box text, so it must parse as an
            // integer.
            int numSamples = Convert.ToInt32(cbNumSamples.Text);

            if (dataValueCounter >= numSamples)
            {
                if (dataValueCounter > MAX_SAMPLES)
                {
                    // Full history: the newest sample sits at the last slot, so the window counts
                    // back from MAX_SAMPLES.
                    if(cTempCheckBox.Checked) scope_Scope.Channels[0].Data.SetYData(MAX40109_C_temperature_sample_history, Convert.ToUInt32(MAX_SAMPLES - numSamples), (uint)numSamples);
                    else scope_Scope.Channels[0].Data.Clear();

                    if(cPressCheckBox.Checked) scope_Scope.Channels[1].Data.SetYData(MAX40109_C_pressure_sample_history, Convert.ToUInt32(MAX_SAMPLES - numSamples), (uint)numSamples);
                    else scope_Scope.Channels[1].Data.Clear();

                    if (ucTempCheckBox.Checked) scope_Scope.Channels[2].Data.SetYData(MAX40109_UC_temperature_sample_history, Convert.ToUInt32(MAX_SAMPLES - numSamples), (uint)numSamples);
                    else scope_Scope.Channels[2].Data.Clear();

                    if (ucPressCheckBox.Checked) scope_Scope.Channels[3].Data.SetYData(MAX40109_UC_pressure_sample_history, Convert.ToUInt32(MAX_SAMPLES - numSamples), (uint)numSamples);
                    else scope_Scope.Channels[3].Data.Clear();
                }
                else
                {
                    // Partly filled history: the window ends at the last stored sample,
                    // dataValueCounter - 1.
                    if (cTempCheckBox.Checked) scope_Scope.Channels[0].Data.SetYData(MAX40109_C_temperature_sample_history, Convert.ToUInt32(dataValueCounter - numSamples), (uint)numSamples);
                    else scope_Scope.Channels[0].Data.Clear();

                    if (cPressCheckBox.Checked) scope_Scope.Channels[1].Data.SetYData(MAX40109_C_pressure_sample_history, Convert.ToUInt32(dataValueCounter - numSamples), (uint)numSamples);
                    else scope_Scope.Channels[1].Data.Clear();

                    if (ucTempCheckBox.Checked) scope_Scope.Channels[2].Data.SetYData(MAX40109_UC_temperature_sample_history, Convert.ToUInt32(dataValueCounter - numSamples), (uint)numSamples);
                    else scope_Scope.Channels[2].Data.Clear();

                    if (ucPressCheckBox.Checked) scope_Scope.Channels[3].Data.SetYData(MAX40109_UC_pressure_sample_history, Convert.ToUInt32(dataValueCounter - numSamples), (uint)numSamples);
                    else scope_Scope.Channels[3].Data.Clear();
                }
            }
            else
            {
                // Fewer samples than the window: every stored sample is plotted from index 0.
                if (cTempCheckBox.Checked) scope_Scope.Channels[0].Data.SetYData(MAX40109_C_temperature_sample_history, 0, dataValueCounter);
                else scope_Scope.Channels[0].Data.Clear();

                if (cPressCheckBox.Checked) scope_Scope.Channels[1].Data.SetYData(MAX40109_C_pressure_sample_history, 0, dataValueCounter);
                else scope_Scope.Channels[1].Data.Clear();

                if (ucTempCheckBox.Checked) scope_Scope.Channels[2].Data.SetYData(MAX40109_UC_temperature_sample_history, 0, dataValueCounter);
                else scope_Scope.Channels[2].Data.Clear();

                if (ucPressCheckBox.Checked) scope_Scope.Channels[3].Data.SetYData(MAX40109_UC_pressure_sample_history, 0, dataValueCounter);
                else scope_Scope.Channels[3].Data.Clear();
            }
        }

        private void sampleRatePressureComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the position to the ADC tab's pressure rate box, so both show the same
            // choice; the index must exist in that box's items.
            AdcSampleRatePressureComboBox.SelectedIndex = sampleRatePressureComboBox.SelectedIndex;
        }

        private void sampleRateTempComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the temperature rate position to the ADC tab's box in the same way.
            AdcSampleRateTempComboBox.SelectedIndex = sampleRateTempComboBox.SelectedIndex;
        }

        /// <summary>
        /// Reads one set of ADC values from the device and passes them to whichever of the ADC or
        /// MTP-program tabs is showing. The checkbox flags decide which of the four channels are
        /// read.
        /// </summary>
        private void adcReadTimer_Tick(object sender, EventArgs e)
        {
            ushort[] data;
            // data comes back as uncalibrated pressure, uncalibrated temperature, calibrated
            // pressure and calibrated temperature, in that order.
            bool retVal = selectedDevice.readAdcData( out data, ucPressCheckBox.Checked, ucTempCheckBox.Checked, cPressCheckBox.Checked, cTempCheckBox.Checked);
            // Each 16-bit word is read as signed, so 0xFFFE becomes -2.
            short ucPress = (short)data[0];
            short ucTemp = (short)data[1];
            short cPress = (short)data[2];
            short cTemp = (short)data[3];

            // On a read failure the read timer is stopped and the controls go back to the idle
            // state so the user can start again.
            if (retVal == false)
            {
                //Communication error
                adcReadTimer.Enabled = false;
                adcReadPeriodComboBox.Enabled = true;
                adcContReadButton.Text = "Start";

                MessageBox.Show("Communication Error!");
                AddTextToStatusLog("Communication Error!");
                return;
            }

            // Counts successful reads; adcContReadButton_Click sets it back to zero on Stop.
            sps_cnt++;

            //Refresh Adc reading tab
            if (tabControl.SelectedTab?.Name == "AdcTabPage")
            {
                // Samples enter the history only while the ADC tab is selected; readings taken
                // with another tab showing are not stored.
                updateAdcReadingTab(ucPress, cPress, ucTemp, cTemp);
            }
            //Program Mtp Tab
            if (tabControl.SelectedTab?.Name == "programMtpTabPage")
            {
                // The MTP-program tab only shows the latest four numbers as text.
                updateMtpProgramTab(ucPress, cPress, ucTemp, cTemp);
            }
        }

        /// <summary>
        /// Shows the latest four readings as text on the MTP-program tab.
        /// </summary>
        private void updateMtpProgramTab(short uncal_pressure, short cal_pressure, short uncal_temp, short cal_temp)
        {
            pmtpUcTempTextBox.Text = uncal_temp.ToString();
            pmtpUcPressTextBox.Text = uncal_pressure.ToString();
            pmtpCTempTextBox.Text = cal_temp.ToString();
            pmtpCPressTextBox.Text = cal_pressure.ToString();
        }

        // This function updates the ADC Reading tab
        private void updateAdcReadingTab(short uncal_pressure, short cal_pressure, short uncal_temp, short cal_temp)
        {
            //Invoke or other changes to the form will be lost
            if (this.InvokeRequired)
            {
                // Called from another thread, the method runs itself again on the UI thread
                // through Invoke and returns, so the body below only touches controls from the
                // thread that owns them.
                this.Invoke((Action<short, short, short, short>)updateAdcReadingTab, new object[] { uncal_pressure, cal_pressure, uncal_temp, cal_temp });
                return;
            }

            // The four text boxes always show the newest reading, whether or not it is plotted.
            ucTempTextBox.Text = uncal_temp.ToString();
            ucPressTextBox.Text = uncal_pressure.ToString();
            cTempTextBox.Text = cal_temp.ToString();
            cPressTextBox.Text = cal_pressure.ToString();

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

            // Uses the first channel that has points, since unchecked channels are cleared and
            // would report size 0.
            uint numDataPlots = Convert.ToUInt32(scope_Scope.Channels[0].Data.GetSize());
            if(numDataPlots == 0)
            {
                numDataPlots = Convert.ToUInt32(scope_Scope.Channels[1].Data.GetSize());
                if (numDataPlots == 0)
                {
                    numDataPlots = Convert.ToUInt32(scope_Scope.Channels[2].Data.GetSize());
                    if (numDataPlots == 0)
                    {
                        numDataPlots = Convert.ToUInt32(scope_Scope.Channels[3].Data.GetSize());
                    }
                }
            }

            // The window size again comes from the combo box text and must be an integer.
            int numSamples = Convert.ToInt32(cbNumSamples.Text);

            // As in the demo, the count starts at 1 and the new sample's slot is dataValueCounter
            // - 1.
            dataValueCounter++; // increment the x axis counter

            // Only the history is updated here; unlike demoPlotButton_Click nothing is drawn, and
            // the two cases that are not full store the sample the same way.
            if (numDataPlots >= numSamples || dataValueCounter > MAX_SAMPLES)
            {
                if (dataValueCounter > MAX_SAMPLES)
                {
                    // Past MAX_SAMPLES each new sample shifts all four histories down by one and
                    // is written to the last slot; dataValueCounter keeps rising, so every later
                    // sample shifts.
                    for (int i = 0; i < MAX_SAMPLES - 1; i++)
                    {
                        MAX40109_UC_pressure_sample_history[i] = MAX40109_UC_pressure_sample_history[i + 1];
                        MAX40109_UC_temperature_sample_history[i] = MAX40109_UC_temperature_sample_history[i + 1];
                        MAX40109_C_pressure_sample_history[i] = MAX40109_C_pressure_sample_history[i + 1];
                        MAX40109_C_temperature_sample_history[i] = MAX40109_C_temperature_sample_history[i + 1];
                    }
                    MAX40109_UC_pressure_sample_history[MAX_SAMPLES - 1] = uncal_pressure;
                    MAX40109_UC_temperature_sample_history[MAX_SAMPLES - 1] = uncal_temp;
                    MAX40109_C_pressure_sample_history[MAX_SAMPLES - 1] = cal_pressure;
                    MAX40109_C_temperature_sample_history[MAX_SAMPLES - 1] = cal_temp;
                }
                else
                {
                    // Not yet full: the sample goes to the next free slot.
                    MAX40109_UC_pressure_sample_history[dataValueCounter - 1] = uncal_pressure;
                    MAX40109_UC_temperature_sample_history[dataValueCounter - 1] = uncal_temp;
                    MAX40109_C_pressure_sample_history[dataValueCounter - 1] = cal_pressure;
                    MAX40109_C_temperature_sample_history[dataValueCounter - 1] = cal_temp;
                }
            }
            else
            {
                MAX40109_UC_pressure_sample_history[dataValueCounter - 1] = uncal_pressure;
                MAX40109_UC_temperature_sample_history[dataValueCounter - 1] = uncal_temp;
                MAX40109_C_pressure_sample_history[dataValueCounter - 1] = cal_pressure;
                MAX40109_C_temperature_sample_history[dataValueCounter - 1] = cal_temp;
            }
            // The shared sample count and its label advance with every stored reading.
            read_call_cnt++;
            exportRichTextBox.Text = read_call_cnt.ToString() + " Samples";
        }

        /// <summary>
        /// The button's text is its state: "Start" starts continuous reading, "Stop" stops it, and
        /// any other text does one read and one refresh. Starting sets the scope refresh period
        /// from refreshRateComboBox (100, 40 or 20 ms) and the read period from
        /// adcReadPeriodComboBox: indexes 0 to 3 run adcReadTimer at 100, 250, 500 or 1000 ms, and
        /// index 4 runs fastAdcReadLoop on its own thread instead.
        /// </summary>
        private void adcContReadButton_Click(object sender, EventArgs e)
        {
            //Return if board is not selected
            if (!isConnected())
            {
                // Neither continuous nor single reads start without a connected board.
                AddTextToStatusLog("EV Kit not found.");
                return;
            }

            //Start/Stop continious read
            if (adcContReadButton.Text == "Start")
            {
                //Determine how often we will refresh the graph (try to set this faster than the adcReadTimer value)
                if (refreshRateComboBox.SelectedIndex == 0)
                    scopeRefreshTimer.Interval = 100;
                else if (refreshRateComboBox.SelectedIndex == 1)
                    scopeRefreshTimer.Interval = 40;
                else
                    scopeRefreshTimer.Interval = 20;

                //Set the read rate
                if (adcReadPeriodComboBox.SelectedIndex == 0)
                {
                    //100ms
                    adcReadTimer.Enabled = true;
                    // Read period index 0: the timer fires every 100 ms.
                    adcReadTimer.Interval = 100;
                }
                else if (adcReadPeriodComboBox.SelectedIndex == 1)
                {
                    //250ms
                    adcReadTimer.Enabled = true;
                    // Read period index 1: every 250 ms.
                    adcReadTimer.Interval = 250;
                }
                else if (adcReadPeriodComboBox.SelectedIndex == 2)
                {
                    //500ms
                    adcReadTimer.Enabled = true;
                    // Read period index 2: every 500 ms.
                    adcReadTimer.Interval = 500;
                }
                else if (adcReadPeriodComboBox.SelectedIndex == 3)
                {
                    //1000ms
                    adcReadTimer.Enabled = true;
                    // Read period index 3: every 1000 ms.
                    adcReadTimer.Interval = 1000;
                }
                else if (adcReadPeriodComboBox.SelectedIndex == 4)
                {
                    //fast read used thread instead of timer
                    fastAdcReadThread = new Thread(new ThreadStart(fastAdcReadLoop));
                    // Index 4 leaves adcReadTimer off; the new thread does the reading.
                    fastAdcReadThread.Start();

                    spsTimer.Enabled = true;
                    spsTimer.Interval = 1000; //Every second
                }
                // The once-a-second spsTimer is enabled for every read period, not only for the
                // threaded one.
                spsTimer.Enabled = true;
                spsTimer.Interval = 1000; //Every second

                // The scope is redrawn by its own timer, apart from the read rate.
                scopeRefreshTimer.Enabled = true;

                // The period box stays locked while reading runs; Stop and a communication error
                // unlock it.
                adcReadPeriodComboBox.Enabled = false;
                adcContReadButton.Text = "Stop";
            }
            else if (adcContReadButton.Text == "Stop")
            {
                //Abort thread in case fast read fast is being used
                fastAdcReadThread?.Abort();

                // Stopping turns off all three timers and returns the button to "Start".
                adcReadTimer.Enabled = false;
                spsTimer.Enabled = false;
                scopeRefreshTimer.Enabled = false;

                adcReadPeriodComboBox.Enabled = true;
                adcContReadButton.Text = "Start";
                sps_cnt = 0;
                // The rate label is reset to 0 sps.
                speedLabel.Text = sps_cnt.ToString() + " sps";
            }
            else
            {
                //Read only once
                adcReadTimer_Tick(null, null);
                // Single-shot path: after the read call above, the scope refresh handler is run
                // once, directly with null sender and arguments.
                scopeRefreshTimer_Tick(null, null);
            }
        }

        private void chkbxEnLogging_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void adcReadPeriodComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
