/*
 * Exercises the register, RAM, MTP, coefficient and ADC tabs end to end. Controls are set and the
 * form's buttons clicked, then the simulated chip's RAM and MTP words are read directly through
 * MAX40109_Device to check how fields are packed. Controls are also cleared and read back to check
 * unpacking. CSV saves and loads go through temp files from TempCsv that each test deletes, and
 * rig.Dialogs counts the message boxes shown. Clicking initSequenceButton reloads the MTP, which
 * tells burned words apart from words that were only written.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MAX40109;
using Xunit;
using RAM = MAX40109.MAX40109_Device.RAM;
using MTP = MAX40109.MAX40109_Device.MTP;

namespace Scientific.Tests.MAX40109Tests
{
    // The register, RAM, MTP, coefficient and ADC tabs run through the form's own handlers
    // against the simulated board, one board and window per test.
    public class DataTests
    {
        /// <summary>
        /// The Guid in "N" form, with no dashes, keeps each file name unique.
        /// </summary>
        static string TempCsv() => Path.Combine(Path.GetTempPath(), "max40109-" + Guid.NewGuid().ToString("N") + ".csv");

        /// <summary>
        /// Returns one byte as it is, or two bytes high byte first, so BB AB gives 0xBBAB. Because
        /// &lt;&lt; binds tighter than |, the shift needs no parentheses.
        /// </summary>
        static int Read(MAX40109_Device device, RAM reg, int bytes)
        {
            byte[] b = device.readData(reg, bytes);
            return bytes == 1 ? b[0] : b[0] << 8 | b[1];
        }

        /// <summary>
        /// Pairs each register-tab combo with the index Set chooses from the table; Read All must
        /// restore these same indexes.
        /// </summary>
        static readonly (string Name, int Index)[] registerCombos = {
            ("alertModeComboBox", 5), ("tempCurrentComboBox", 2), ("currSrcRefResComboBox", 1), ("refInExtComboBox", 1),
            ("digitalFilterComboBox", 6), ("pressureCalBypassComboBox", 1), ("tempCalBypassComboBox", 0), ("mtpEnComboBox", 1),
            ("pgaPressGainComboBox", 3), ("bridgeDriveCurrentComboBox", 5), ("sampleRateTempComboBox", 1), ("sampleRatePressureComboBox", 6),
            ("bridgeDriveModeComboBox", 1), ("bridgeDriveVoltageComboBox", 2), ("pgaTempGainComboBox", 9), ("tempModeComboBox", 5),
            ("voltageDividerComboBox", 2), ("pgaModeComboBox", 1), ("currentSourceComboBox", 0), ("trimResistorComboBox", 1),
            ("analogFilterBWComboBox", 3), ("zpoOverrideComboBox", 1), ("AOSComboBox", 6) };
        /// <summary>
        /// The order sets the bit order: box i stands for bit i of the interrupt mask passed to
        /// Set.
        /// </summary>
        static readonly string[] interruptBoxes = { "OvInpPlusCheckBox", "UvInpPlusCheckBox", "OvInpMinusCheckBox", "UvInpMinusCheckBox",
            "OvIntCheckBox", "UvIntCheckBox", "OvDrvCheckBox", "UvDrvCheckBox", "pressReadyCheckBox", "tempReadyCheckBox" };

        [Fact]
        public void RegisterSettingsTabWritesEveryFieldAndReadsItBack()
        {
            using (FormRig rig = new FormRig())
            {
                MAX40109_Device device = rig.Control<MAX40109_Device>("selectedDevice");
                NumericUpDown zpo = rig.Control<NumericUpDown>("zeroPressureRamOverrideValueNumericUpDown");
                // A negative combo makes every combo take its table index; otherwise every combo
                // takes that value. The interrupt mask ticks boxes bit by bit, so 0x2A5 ticks
                // boxes 0, 2, 5, 7 and 9. Each call also clicks inputMuxButton once.
                void Set(int combo, int interrupts, bool shutdown, decimal zeroOffset)
                {
                    foreach (var c in registerCombos) rig.Control<ComboBox>(c.Name).SelectedIndex = combo < 0 ? c.Index : combo;
                    for (int i = 0; i < 10; i++) rig.Control<CheckBox>(interruptBoxes[i]).Checked = (interrupts >> i & 1) == 1;
                    rig.Control<CheckBox>("shutdownToggleButton").Checked = shutdown;
                    zpo.Value = zeroOffset;
                    rig.Click("inputMuxButton");
                }

                // Read All fills the controls from the chip's power-on values.
                rig.Click("readAllRegisterButton");
                // These are the power-on values after Read All: AOS at index 0, bridge drive mode
                // at 0, temperature ready ticked and the mux button showing "0".
                Assert.Equal(new object[] { 0, 0, true, "0" }, new object[] { rig.Control<ComboBox>("AOSComboBox").SelectedIndex,
                    rig.Control<ComboBox>("bridgeDriveModeComboBox").SelectedIndex, rig.Control<CheckBox>("tempReadyCheckBox").Checked, rig.Control<Button>("inputMuxButton").Text });

                // Set All packs the fields into the registers, a negative zero-pressure override included.
                Set(-1, 0x2A5, false, -1234);
                rig.Click("setAllRegisterButton");
                // -1234 is stored as the 16-bit two's complement 65536 - 1234 = 64302 = 0xFB2E,
                // with ZPO_SIGN_OVERRIDE set to 1. ADC_SAMPLE_RATE 0x0D is (6 << 1) | 1, from
                // pressure index 6 and temperature index 1. CONFIGURATION 0xBBAB carries the
                // filter index 6 in bits 10 to 12, and INTERRUPT_ENABLE equals the mask 0x2A5.
                Assert.Equal(new[] { 0xBBAB, 3, 5, 0x0D, 0x2A5, 3, 9, 0x15, 5, 3, 0xFB2E, 1, 7 }, new[] {
                    Read(device, RAM.CONFIGURATION, 2), Read(device, RAM.PGA_PRESSURE_GAIN, 1), Read(device, RAM.CURRENT_SOURCE, 1),
                    Read(device, RAM.ADC_SAMPLE_RATE, 1), Read(device, RAM.INTERRUPT_ENABLE, 2), Read(device, RAM.BRIDGE_DRIVE, 1),
                    Read(device, RAM.PGA_TEMPERATURE_GAIN, 1), Read(device, RAM.TEMP_MODE, 1), Read(device, RAM.SENSOR_OFFSET_CAL_CONFIG, 1),
                    Read(device, RAM.ANALOG_FILTER_BW, 1), Read(device, RAM.ZERO_PRESS_OVERRIDE, 2), Read(device, RAM.ZPO_SIGN_OVERRIDE, 1),
                    Read(device, RAM.AOS, 1) });

                // Read All after the controls were cleared brings every field back, mirrored to the ADC tab.
                Set(0, 0, true, 0);
                rig.Click("readAllRegisterButton");
                Assert.Equal(registerCombos.Select(c => c.Index), registerCombos.Select(c => rig.Control<ComboBox>(c.Name).SelectedIndex));
                Assert.Equal(0x2A5, Enumerable.Range(0, 10).Sum(i => rig.Control<CheckBox>(interruptBoxes[i]).Checked ? 1 << i : 0));
                // The clearing Set clicked the mux button again, and Read All brings back "1". The
                // ADC tab's filter and sample-rate combos, 6, 6 and 1, mirror the register tab's
                // values.
                Assert.Equal(new object[] { -1234m, false, "1", "-", 6, 6, 1 }, new object[] { zpo.Value, rig.Control<CheckBox>("shutdownToggleButton").Checked,
                    rig.Control<Button>("inputMuxButton").Text, rig.Control<Label>("pressPgaInput0").Text, rig.Control<ComboBox>("adcDigitalFilterComboBox").SelectedIndex,
                    rig.Control<ComboBox>("AdcSampleRatePressureComboBox").SelectedIndex, rig.Control<ComboBox>("AdcSampleRateTempComboBox").SelectedIndex });
                Assert.Equal(new[] { LookAndFeel.StatusIndicatorColor.Green, LookAndFeel.StatusIndicatorColor.Red }, new[] {
                    rig.Control<LookAndFeel.ADIStatusIndicator>("tempReadyStatusIndicator").IndicatorColor, rig.Control<LookAndFeel.ADIStatusIndicator>("drvFaultStatusIndicator").IndicatorColor });
                Assert.Empty(rig.Dialogs);
            }
        }

        [Fact]
        public void RamGridReadsWritesConvertsAndKeepsCsvFiles()
        {
            using (FormRig rig = new FormRig())
            {
                // Grid columns used here: 1 holds the address, 4 the value text and 5 the tick
                // box.
                DataGridView grid = rig.Control<DataGridView>("RamTabDataGridView");
                object Value(int row) => grid.Rows[row].Cells[4].Value;

                // Every row is ticked at start: the read fills all 32 registers, each to its width.
                rig.Click("RamReadButton");
                // The value text is as wide as the register: "0x0000" for the 16-bit row 0, "0x00"
                // for row 2 and "0x3FF" for row 7.
                Assert.Equal(new object[] { "0x0000", "0x3FF", "0x00" }, new[] { Value(0), Value(7), Value(2) });
                Assert.StartsWith("0x30", (string)Value(1));
                // Only a range is checked for row 5.
                Assert.InRange(Convert.ToInt32((string)Value(5), 16), 5000, 7000);

                // Only the ticked rows are written; a read of them gives the values back.
                rig.Click("btnSelAllRamTab");
                // With every row ticked, the first click clears all ticks and relabels the button
                // "Select All".
                Assert.True(grid.Rows.Cast<DataGridViewRow>().All(r => (bool)r.Cells[5].Value == false) && rig.Control<Button>("btnSelAllRamTab").Text == "Select All");
                foreach (var (row, value) in new[] { (2, "0x05"), (12, "0x15"), (15, "0xFB2E") })
                {
                    grid.Rows[row].Cells[4].Value = value;
                    grid.Rows[row].Cells[5].Value = true;
                }
                // Row 3 is edited but not ticked, so it is neither written nor re-read. Its cell
                // keeps 0x7 while the chip's CURRENT_SOURCE stays 0.
                grid.Rows[3].Cells[4].Value = "0x7";
                rig.Click("RamWriteButton");
                // Clearing the three written rows makes the next read refill them from the chip.
                grid.Rows[2].Cells[4].Value = grid.Rows[12].Cells[4].Value = grid.Rows[15].Cells[4].Value = "0x0";
                rig.Click("RamReadButton");
                Assert.Equal(new object[] { "0x05", "0x15", "0xFB2E", "0x7" }, new[] { Value(2), Value(12), Value(15), Value(3) });
                Assert.Equal(0, Read(rig.Control<MAX40109_Device>("selectedDevice"), RAM.CURRENT_SOURCE, 1));
                rig.Click("btnSelAllRamTab");
                Assert.True(grid.Rows.Cast<DataGridViewRow>().All(r => (bool)r.Cells[5].Value));

                // Decimal display; the CSV file holds decimal address and value in either display.
                string hexFile = TempCsv(), decimalFile = TempCsv();
                rig.FileDialog(hexFile);
                rig.Click("ramSaveToFileButton");
                rig.Click("RamTabHexToDecButton");
                // In decimal display, row 2 shows address 4 and value 5, and 0xFB2E in row 15
                // shows as 64302.
                Assert.Equal(new object[] { "Decimal", "4", "5", "64302" }, new[] { rig.Control<Button>("RamTabHexToDecButton").Text, grid.Rows[2].Cells[1].Value, Value(2), Value(15) });
                rig.FileDialog(decimalFile);
                rig.Click("ramSaveToFileButton");
                string[] lines = File.ReadAllLines(decimalFile);
                // Two header lines plus 32 registers give 34 lines. Each line holds the name,
                // decimal address, bit count, access and decimal value.
                Assert.Equal(new[] { "MAX40109Ram", "Reg,Addr,Num of Bits,R/W,Value", "Configuration,0,16,R/W,0" }, lines.Take(3));
                Assert.Equal(new[] { 34, 4 }, new[] { lines.Length, Array.IndexOf(lines, "PGA Pressure Gain,4,8,R/W,5") });
                // The file saved in hex display is identical to this one, so the display mode
                // never reaches the CSV.
                Assert.Equal(lines, File.ReadAllLines(hexFile));

                // Loading puts the file's values back, shown in the grid's display; the MTP tab refuses the file.
                rig.Click("RamTabHexToDecButton");
                grid.Rows[2].Cells[4].Value = grid.Rows[15].Cells[4].Value = "0x0";
                rig.FileDialog(decimalFile);
                rig.Click("ramReadFromFileButton");
                // The file is loaded while the grid is back in hex display, so the values show as
                // hex again.
                Assert.Equal(new object[] { "0x05", "0xFB2E" }, new[] { Value(2), Value(15) });
                rig.FileDialog(decimalFile);
                // A RAM file starts with "MAX40109Ram", so the MTP tab rejects it with "Incorrect
                // file!".
                rig.Click("MtpReadFromFileButton");
                Assert.Equal(new[] { "Incorrect file!" }, rig.Dialogs);

                // A value wider than its register is refused at the conversion and reset to 0.
                grid.Rows[3].Cells[4].Value = "0x9";
                rig.Click("RamTabHexToDecButton");
                Assert.Equal(new object[] { "0", 2 }, new object[] { Value(3), rig.Dialogs.Count });
                File.Delete(hexFile);
                File.Delete(decimalFile);
            }
        }
        [Fact]
        public void MtpGridReadsWritesBurnsConvertsAndKeepsCsvFiles()
        {
            using (FormRig rig = new FormRig())
            {
                DataGridView grid = rig.Control<DataGridView>("MtpTabDataGridView");
                object Value(int row) => grid.Rows[row].Cells[4].Value;
                void Tick(params (int Row, string Value)[] rows)
                {
                    foreach (DataGridViewRow r in grid.Rows) r.Cells[5].Value = false;
                    foreach (var (row, value) in rows)
                    {
                        grid.Rows[row].Cells[4].Value = value;
                        grid.Rows[row].Cells[5].Value = true;
                    }
                }

                // Rows 0-39 CAL_DATA, 40 SP_DATA0, 57 DIAG_DATA1, 60 PRESSURE_THRESOLD, 68 CONFIG MTP.
                grid.Rows[68].Cells[4].Value = grid.Rows[57].Cells[4].Value = "0x0000";
                rig.Click("MtpReadButton");
                Assert.Equal(new object[] { "0x004D", "0xFF00", "0x0001", "0x0000" }, new[] { Value(68), Value(57), Value(2), Value(3) });

                // Write stores the ticked words, burn the ticked word; the VDDHV power-on sequence
                // reloads every word from the burned ones.
                Tick((60, "0x1234"), (40, "0xBEEF"));
                rig.Click("MtpWriteButton");
                Tick((57, "0xABCD"));
                rig.Click("MtpBurnButton");
                // Tick leaves only some rows ticked; these two clicks end with every row ticked,
                // as asserted.
                rig.Click("btnSelAllMtpTab");
                rig.Click("btnSelAllMtpTab");
                Assert.True(grid.Rows.Cast<DataGridViewRow>().All(r => (bool)r.Cells[5].Value));
                grid.Rows[60].Cells[4].Value = grid.Rows[40].Cells[4].Value = grid.Rows[57].Cells[4].Value = "0x0000";
                rig.Click("MtpReadButton");
                Assert.Equal(new object[] { "0x1234", "0xBEEF", "0xABCD" }, new[] { Value(60), Value(40), Value(57) });
                // The init sequence reloads the MTP from burned words: rows 60 and 40, which were
                // only written, read 0 again, while the burned row 57 keeps 0xABCD.
                rig.Click("initSequenceButton");
                rig.Click("MtpReadButton");
                Assert.Equal(new object[] { "0x0000", "0x0000", "0xABCD" }, new[] { Value(60), Value(40), Value(57) });

                // Decimal display, CSV in decimal, load back; the RAM tab refuses an MTP file.
                rig.Click("MtpTabHexToDecButton");
                // 0xABCD is 43981 and 0x004D is 77 in decimal display.
                Assert.Equal(new object[] { "57", "43981", "77" }, new[] { grid.Rows[57].Cells[1].Value, Value(57), Value(68) });
                string file = TempCsv();
                rig.FileDialog(file);
                rig.Click("MtpSaveToFileButton");
                string[] lines = File.ReadAllLines(file);
                Assert.Equal(new[] { "MAX40109Mtp", "DIAG_DATA1,57,16,R/W,43981", "CONFIG MTP,68,16,R/W,77" }, new[] { lines[0], lines[59], lines[70] });
                grid.Rows[57].Cells[4].Value = "0";
                rig.Click("MtpTabHexToDecButton");
                rig.FileDialog(file);
                rig.Click("MtpReadFromFileButton");
                // The file is decimal, but the grid is back in hex display, so row 57 shows
                // 0xABCD.
                Assert.Equal("0xABCD", Value(57));
                rig.FileDialog(file);
                rig.Click("ramReadFromFileButton");
                // An MTP file is rejected by the RAM tab; this is the only dialog since the test
                // began.
                Assert.Equal(new[] { "Incorrect file!" }, rig.Dialogs);
                File.Delete(file);
            }
        }

        [Fact]
        public void MtpConfigurationWordsAreWrittenReadAndBurnedThroughTheirControls()
        {
            using (FormRig rig = new FormRig())
            {
                MAX40109_Device device = rig.Control<MAX40109_Device>("selectedDevice");
                (string Name, int Value)[] fields = {
                    ("MtpMiscVoltageDividerComboBox", 3), ("MtpMiscTempModeComboBox", 5), ("MtpMiscBridgeDriveComboBox", 6),
                    ("MtpMiscAdcTempSampleRateComboBox", 1), ("MtpMiscAdcPressSampleRateComboBox", 5), ("MtpMiscBridgeDriveCurComboBox", 4),
                    ("analogOutputStageNumericUpDown", 9), ("MtpDiagUpperBitsNumericUpDown", 10), ("MtpDiagLowerBitsNumericUpDown", 3),
                    ("MtpClippingUpperBitsNumericUpDown", 17), ("MtpClippingLowerBitsNumericUpDown", 9), ("MtpPressPrimaryThresholdNumericUpDown", 200),
                    ("MtpPresshysteresisThresholdNumericUpDown", 10), ("MtpDiagOverVoltDriveNumericUpDown", 250), ("MtpDiagUnderVoltDriveNumericUpDown", 5),
                    ("MtpDiagOverVoltTempNumericUpDown", 240), ("MtpDiagUnderVoltTempNumericUpDown", 6), ("MtpDiagOverPressMinusNumericUpDown", 230),
                    ("MtpDiagUnderPressMinusNumericUpDown", 7), ("MtpDiagOverPressPlusNumericUpDown", 220), ("MtpDiagUnderPressPlusNumericUpDown", 8),
                    ("MtpLockCheckBox", 1), ("ZpoEnabledCheckBox", 1), ("sensorPolarityCheckBox", 1), ("MtpDiagEnableCheckBox", 1), ("MtpClipThresholdEnableCheckBox", 0) };
                // Reads a combo's index, a NumericUpDown's value, or a checkbox as 1 or 0.
                int Get(string name)
                {
                    object c = rig.Control<object>(name);
                    return c is ComboBox combo ? combo.SelectedIndex : c is NumericUpDown number ? (int)number.Value : ((CheckBox)c).Checked ? 1 : 0;
                }
                // Set(true) zeroes every field, so a later read must refill them; Set(false)
                // applies the table values.
                void Set(bool clear)
                {
                    foreach (var (name, value) in fields)
                    {
                        object c = rig.Control<object>(name);
                        int v = clear ? 0 : value;
                        if (c is ComboBox combo) combo.SelectedIndex = v;
                        else if (c is NumericUpDown number) number.Value = v;
                        else ((CheckBox)c).Checked = v == 1;
                    }
                }
                // 0xDEAD marks a failed read so that it cannot pass for a stored word.
                ushort Word(MTP word) => device.MtpRead(word, out ushort value) ? value : (ushort)0xDEAD;

                rig.Click("MtpConfigReadButton");
                Assert.Equal(new[] { 255, 0, 0 }, new[] { Get("MtpDiagOverPressPlusNumericUpDown"), Get("MtpDiagUnderPressPlusNumericUpDown"), Get("MtpLockCheckBox") });

                // The words as packed: the MISCELLANEOUS sample rates at the bits they are read from.
                Set(false);
                rig.Click("MtpConfigWriteButton");
                // PRESSURE_THRESOLD 0xC80A packs the primary threshold 200 = 0xC8 in the high byte
                // and the hysteresis 10 = 0x0A in the low byte. The DIAG_DATA words pair over and
                // under values the same way, from 250 and 5 as 0xFA05 down to 220 and 8 as 0xDC08.
                // CLIPPING_THRESHOLD 0x229 is (17 << 5) | 9.
                Assert.Equal(new[] { 0xF200, 0x775C, 0x1A3, 0x229, 0xC80A, 0xFA05, 0xF006, 0xE607, 0xDC08 }, new[] { MTP.CONFIG_MTP, MTP.MISCELLANEOUS,
                    MTP.DIAGNOSTIC_RANGE, MTP.CLIPPING_THRESHOLD, MTP.PRESSURE_THRESOLD, MTP.DIAG_DATA3, MTP.DIAG_DATA2, MTP.DIAG_DATA1, MTP.DIAG_DATA0 }.Select(w => (int)Word(w)));
                Set(true);
                rig.Click("MtpConfigReadButton");
                // Every field comes back after all of them were zeroed.
                Assert.Equal(fields.Select(f => f.Value), fields.Select(f => Get(f.Name)));

                // Burned words come back after the VDDHV power-on sequence reloads the MTP.
                rig.Control<NumericUpDown>("MtpPressPrimaryThresholdNumericUpDown").Value = 77;
                // After the burn and the reload, the new threshold 77 comes back together with
                // every other field. The log line shows that 0x775C was burned to MTP 0x43.
                rig.Click("MtpConfigBurnButton");
                rig.Click("initSequenceButton");
                Set(true);
                rig.Click("MtpConfigReadButton");
                Assert.Equal(fields.Select(f => f.Name == "MtpPressPrimaryThresholdNumericUpDown" ? 77 : f.Value), fields.Select(f => Get(f.Name)));
                Assert.Contains("MTP 0x43 burned with 0x775C", rig.Log);
                Assert.Empty(rig.Dialogs);
            }
        }
        [Fact]
        public void CoefficientsConvertProgramReadBurnSaveAndShowTheLiveAdc()
        {
            using (FormRig rig = new FormRig())
            {
                MAX40109_Device device = rig.Control<MAX40109_Device>("selectedDevice");
                // Controls.Find searches nested controls, and Single fails when the name is
                // missing or used twice.
                TextBox Box(string name) => (TextBox)rig.Form.Controls.Find(name, true).Single();
                DataGridView grid = rig.Control<DataGridView>("PMtpTabDataGridView");
                object Value(int row) => grid.Rows[row].Cells[1].Value;

                // A float gives its IEEE-754 bits and the grid's low / high words, and the reverse;
                // the equation shows the coefficients.
                Box("k1CoefTextBox").Text = "1.5";
                // A Reg box works the other way: 0xC0490FDB shows in its coefficient box as
                // -3.141593.
                Box("h2RegTextBox").Text = "0xC0490FDB";
                Box("m3CoefTextBox").Text = "-0.25";
                Assert.Equal(new object[] { "0x3FC00000", "-3.141593", "0xBE800000", "0x0000", "0x3FC0", "0x0FDB", "0xC049", "0xBE80" }, new object[] {
                    Box("k1RegTextBox").Text, Box("h2CoefTextBox").Text, Box("m3RegTextBox").Text, Value(2), Value(3), Value(12), Value(13), Value(39) });
                Assert.Equal(new[] { "T₀      = 0 + 1.5*T + 0*T² + 0*T³", "Pout = (0 + 0*T₀ + -3.141593*T₀² + 0*T₀³)", "+ (0 + 0*T₀ + 0*T₀² + -0.25*T₀³)*P³" },
                    rig.Control<RichTextBox>("equationRichTextBox").Lines.Where((line, i) => i == 0 || i == 1 || i == 4));

                // MTP init, then the 40 words written in k, h, g, n, m order and read back into the boxes.
                rig.Click("MtpInitButton");
                // MtpInit leaves these four RAM values, read with the byte widths given.
                Assert.Equal(new[] { 0x80, 0x1B, 0x0302, 0x0401 }, new[] { Read(device, (RAM)0x9F, 1), Read(device, (RAM)0xA0, 1), Read(device, (RAM)0x9B, 2), Read(device, (RAM)0xAD, 2) });
                rig.Click("calibrationWriteButton");
                // The MTP words at 3, 12, 13 and 39 match the grid rows for the same index.
                Assert.Equal(new[] { 0x3FC0, 0x0FDB, 0xC049, 0xBE80 }, new[] { 3, 12, 13, 39 }.Select(w => device.MtpRead((MTP)w, out ushort v) ? v : -1));
                // Zeroes the three coefficient boxes, then Read must restore them, with h2 checked
                // through its Reg box.
                void ClearAndRead()
                {
                    Box("k1CoefTextBox").Text = Box("h2CoefTextBox").Text = Box("m3CoefTextBox").Text = "0";
                    rig.Click("calibrationReadButton");
                    Assert.Equal(new[] { "1.5", "0xC0490FDB", "-0.25" }, new[] { Box("k1CoefTextBox").Text, Box("h2RegTextBox").Text, Box("m3CoefTextBox").Text });
                }
                ClearAndRead();

                // Burned coefficients survive the VDDHV power-on sequence, which reloads the MTP.
                rig.Click("burnConfigButton");
                // Only burned words survive the init sequence, so this read shows the burn took
                // effect.
                rig.Click("initSequenceButton");
                ClearAndRead();

                string file = TempCsv();
                rig.FileDialog(file);
                rig.Click("calibrationSaveToFileButton");
                string[] lines = File.ReadAllLines(file);
                // After the title and header lines come 20 coefficient lines, five groups of four
                // named by Reg box with 8 hex digits each, so m3 is the last line at index 21.
                Assert.Equal(new[] { "MAX40109Calibration", "Reg,Value", "k0RegTextBox,0x00000000", "k1RegTextBox,0x3FC00000" }, lines.Take(4));
                Assert.Equal(new[] { "m3RegTextBox,0xBE800000" }, lines.Skip(21));
                File.Delete(file);

                // Live ADC numbers on the tab: timed reads, then a single read.
                rig.Control<TabControl>("tabControl").SelectedTab = rig.Control<TabPage>("programMtpTabPage");
                TextBox ucTemp = rig.Control<TextBox>("pmtpUcTempTextBox");
                // With the continuous box ticked, the first click starts timed reads, WaitFor
                // waits for the first value, and the second click stops them.
                rig.Click("pmtpAdcReadButton");
                Assert.True(rig.WaitFor(() => ucTemp.Text != ""));
                rig.Click("pmtpAdcReadButton");
                Assert.InRange(int.Parse(ucTemp.Text), 5000, 7000);
                // With the continuous box unticked, the button reads once, shows "Read Once" and
                // leaves the timer off.
                rig.Control<CheckBox>("pmtpAdcReadContCheckBox").Checked = false;
                ucTemp.Text = "";
                rig.Click("pmtpAdcReadButton");
                Assert.Equal(new object[] { "Read Once", false }, new object[] { rig.Control<Button>("pmtpAdcReadButton").Text, rig.Control<Timer>("adcReadTimer").Enabled });
                Assert.InRange(int.Parse(ucTemp.Text), 5000, 7000);
                Assert.InRange(int.Parse(rig.Control<TextBox>("pmtpCTempTextBox").Text), 1250, 1750);
                Assert.Empty(rig.Dialogs);

                // A Reg box that is not hex stops the write and the burn with their error message.
                Box("k0RegTextBox").Text = "0xZZ";
                rig.Click("calibrationWriteButton");
                rig.Click("burnConfigButton");
                Assert.Equal(2, rig.Dialogs.Count);
            }
        }
        [Fact]
        public void AdcTabSetsReadsStreamsPlotsClearsAndExports()
        {
            using (FormRig rig = new FormRig())
            {
                MAX40109_Device device = rig.Control<MAX40109_Device>("selectedDevice");
                ComboBox temp = rig.Control<ComboBox>("AdcSampleRateTempComboBox"), press = rig.Control<ComboBox>("AdcSampleRatePressureComboBox"),
                    filter = rig.Control<ComboBox>("adcDigitalFilterComboBox"), period = rig.Control<ComboBox>("adcReadPeriodComboBox");
                Button start = rig.Control<Button>("adcContReadButton");
                Ixvotix.PlotLab.Scope scope = rig.Control<Ixvotix.PlotLab.Scope>("scope_Scope");
                // The first word of the export box is the sample count.
                int Samples() => int.Parse(rig.Control<RichTextBox>("exportRichTextBox").Text.Split(' ')[0]);
                // Reads a scope channel's Y data array through FormRig.Field by its member name.
                double[] Plot(int channel) => FormRig.Field<double[]>(scope.Channels[channel].Data, "Y");

                // Set writes the sample rates and the filter bits, Get reads them back.
                temp.SelectedIndex = 1;
                press.SelectedIndex = 4;
                filter.SelectedIndex = 5;
                rig.Click("adcSetButton");
                // ADC_SAMPLE_RATE 9 is (4 << 1) | 1 from pressure index 4 and temperature index 1.
                // Filter 5 sits in bits 10 to 12, which the mask 0x1C00 keeps.
                Assert.Equal(new[] { 9, 5 << 10 }, new[] { Read(device, RAM.ADC_SAMPLE_RATE, 1), Read(device, RAM.CONFIGURATION, 2) & 0x1C00 });
                temp.SelectedIndex = press.SelectedIndex = filter.SelectedIndex = 0;
                rig.Click("adcGetButton");
                Assert.Equal(new[] { 1, 4, 5 }, new[] { temp.SelectedIndex, press.SelectedIndex, filter.SelectedIndex });

                // A single read fills the four boxes and one point per scope channel.
                rig.Control<TabControl>("tabControl").SelectedTab = rig.Control<TabPage>("AdcTabPage");
                rig.Control<CheckBox>("adcReadContCheckBox").Checked = false;
                rig.Click("adcContReadButton");
                Assert.Equal(new object[] { "Read Once", 1, 1, 1 }, new object[] { start.Text, Samples(), Plot(0).Length, Plot(3).Length });
                Assert.InRange(int.Parse(rig.Control<TextBox>("ucTempTextBox").Text), 5000, 7000);
                Assert.InRange(int.Parse(rig.Control<TextBox>("cTempTextBox").Text), 1250, 1750);
                // Channel 0 holds the calibrated temperature and channel 2 the uncalibrated one,
                // each point equal to its text box.
                Assert.Equal(new[] { Plot(0)[0], Plot(2)[0] }, new[] { int.Parse(rig.Control<TextBox>("cTempTextBox").Text), int.Parse(rig.Control<TextBox>("ucTempTextBox").Text) }.Select(v => (double)v));

                // Continuous reads at each timer period, then the fast thread with its sps count.
                rig.Control<CheckBox>("adcReadContCheckBox").Checked = true;
                // For periods 0 to 3, the timer must add at least two samples. Period 4 runs the
                // fast thread, which must reach 120 samples and a nonzero sps count within 10 s.
                // The period combo is disabled while reading and the sps label resets on stop.
                for (int i = 0; i < 5; i++)
                {
                    period.SelectedIndex = i;
                    int before = Samples();
                    rig.Click("adcContReadButton");
                    Assert.Equal(new object[] { "Stop", false }, new object[] { start.Text, period.Enabled });
                    Assert.True(rig.WaitFor(() => i < 4 ? Samples() >= before + 2 : Samples() >= 120 && rig.Control<Label>("speedLabel").Text != "0 sps", 10000), "period " + i);
                    rig.Click("adcContReadButton");
                    Assert.Equal(new object[] { "Start", true, "0 sps" }, new object[] { start.Text, period.Enabled, rig.Control<Label>("speedLabel").Text });
                }
                // WaitFor with a condition that is never true serves as a 300 ms pause for samples
                // still in flight.
                rig.WaitFor(() => false, 300);
                // Each channel holds at most 100 points, the scope window here.
                Assert.Equal(new[] { 100, 100, 100, 100 }, Enumerable.Range(0, 4).Select(c => Plot(c).Length));
                // Uncalibrated pressure stays within ±20000 and is not constant.
                Assert.True(Plot(2).All(v => v >= 5000 && v <= 7000) && Plot(3).All(v => Math.Abs(v) <= 20000) && Plot(3).Distinct().Count() > 1);

                // Export writes every collected sample.
                string file = TempCsv();
                rig.FileDialog(file);
                rig.Click("exportMaximButton");
                string[] lines = File.ReadAllLines(file);
                Assert.Equal(new[] { "MAX40109 ADC Samples", "Sample Idx,Uncalibrated Pressure,Uncalibrated Temperature,Calibrated Pressure,Calibrated Temperature" }, lines.Take(2));
                // Two header lines plus one line per collected sample.
                Assert.Equal(Samples() + 2, lines.Length);
                Assert.InRange(double.Parse(lines[2].Split(',')[2]), 5000, 7000);
                File.Delete(file);

                // Clear empties the scope and the count; the autoscale box follows into the scope.
                rig.Click("clearScopeButton");
                // After Clear, all four channels and the sample count are 0.
                Assert.Equal(new[] { 0, 0, 0, 0, 0 }, Enumerable.Range(0, 4).Select(c => Plot(c).Length).Append(Samples()));
                rig.Control<CheckBox>("autoScale_Checkbox").Checked = false;
                rig.Control<CheckBox>("adcReadContCheckBox").Checked = false;
                rig.Click("adcContReadButton");
                // The autoscale box is applied at each read: unticked turns off both the minimum
                // and the maximum autoscaling.
                Assert.False(scope.YAxis.AutoScaling.EnabledMin || scope.YAxis.AutoScaling.EnabledMax);
                rig.Control<CheckBox>("autoScale_Checkbox").Checked = true;
                rig.Click("adcContReadButton");
                Assert.True(scope.YAxis.AutoScaling.EnabledMin && scope.YAxis.AutoScaling.EnabledMax);

                // The demo plot feeds counter ramps: channel 0 C temperature 2n, 1 C pressure n,
                // 2 UC temperature 2n+1, 3 UC pressure n+1.
                rig.Click("clearScopeButton");
                // After Clear, three demo clicks give n = 0, 1 and 2.
                for (int i = 0; i < 3; i++) rig.Click("demoPlotButton");
                // Channel 0 gets 0, 2, 4, channel 1 gets 0, 1, 2, channel 2 gets 1, 3, 5 and
                // channel 3 gets 1, 2, 3.
                Assert.Equal(new[] { 0.0, 2, 4, 0, 1, 2, 1, 3, 5, 1, 2, 3 }, Enumerable.Range(0, 4).SelectMany(Plot));
                Assert.Empty(rig.Dialogs);
            }
        }

        [Fact]
        public void DemoPlotPastTheHistoryLengthKeepsItsChannelsAndWindow()
        {
            using (FormRig rig = new FormRig(connect: false))
            {
                Ixvotix.PlotLab.Scope scope = rig.Control<Ixvotix.PlotLab.Scope>("scope_Scope");
                double[] Plot(int channel) => FormRig.Field<double[]>(scope.Channels[channel].Data, "Y");
                // 16384 demo samples, n from 0 to 16383, need no board.
                for (int i = 0; i < 16384; i++) rig.Click("demoPlotButton");
                // With channel 0 unticked and a wider window it plots nothing, so sample 16385 takes
                // the not-yet-full branch.
                rig.Control<CheckBox>("cTempCheckBox").Checked = false;
                rig.Control<ComboBox>("cbNumSamples").SelectedIndex = 1;
                // Channel 3 shows 250 points, the window chosen by index 1.
                Assert.Equal(new[] { 0, 250 }, new[] { Plot(0).Length, Plot(3).Length });
                rig.Click("demoPlotButton");
                // The 16385th sample has n = 16384: 2n = 32768, n, 2n + 1 = 32769 and n + 1 =
                // 16385.
                Assert.Equal(new[] { 2.0 * 16384, 16384, 2 * 16384 + 1, 16385 }, Enumerable.Range(0, 4).Select(c => Plot(c).Last()));
                // The history keeps the last 16384 samples, n from 1 to 16384, so channel 0 starts
                // at 2 and channel 2 at 3.
                Assert.Equal(new[] { 2.0, 3 }, new[] { Plot(0)[0], Plot(2)[0] });
                Assert.Equal("16385 Samples", rig.Control<RichTextBox>("exportRichTextBox").Text);
                Assert.Empty(rig.Dialogs);
            }
        }
    }
}
