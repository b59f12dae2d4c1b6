/*
 * Builds and drives an evaluation window for a MAX40109 connected through a USB bridge, turning
 * static register tables into editable grids and decoding live register reads into controls.
 * Connection state lives in the shared fields bridge666FTHR, bridgePort and selectedDevice: the
 * port-selection dialog opens the bridge and creates the device, and both disconnect paths close
 * and clear them again. Bridge callbacks for packets and disconnects may come from another thread
 * and are marshalled onto the UI thread before touching controls. The read-all handler reads RAM
 * registers one at a time and spreads their bit fields across the combo boxes, check boxes and
 * status indicators.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Diagnostics;
using FenriTra;
using System.Windows.Forms.DataVisualization.Charting;


namespace MAX40109
{
	public partial class FormMax40109 : Form
	{
		/// <summary>
		/// Fills the RAM, MTP and coefficient grids from the tables below. Each grid row holds
		/// name, address, width, access, default value and a checked include box, and even rows get
		/// a light gray background.
		/// </summary>
		private void buildTables()
		{
			// Each row is name, address, bit width, default value, access and storage kind; the
			// storage kind decides whether a row reaches the RAM grid.
			String[,] ramRegisterField = { {"Configuration", "0x00", "16", "0x0000", "R/W", "Both"},
											{"Status", "0x02", "12", "0x000", "R/W", "RAM"},
											{"PGA Pressure Gain", "0x04", "8", "0x00", "R/W", "Both"},
											{"Current Source", "0x05", "3", "0x0", "R/W", "Both"},
											{"Uncalibrated Pressure", "0x06", "16", "0x0000", "RO", "RAM"},
											{"Uncalibrated Temperature", "0x08", "16", "0x0000", "RO", "RAM"},
											{"ADC Sample Rate", "0x0A", "4", "0x0", "R/W", "Both"},
											{"Interrupt Enable", "0x0B", "10", "0x3FF", "R/W", "RAM"},
											{"Bridge Drive", "0x0D", "3", "0x0", "R/W", "Both"},
											{"PGA Temperature Gain", "0x0E", "8", "0x00", "R/W", "Both"},
											{"Calibrated Pressure", "0x0F", "16", "0x0000", "RO", "RAM"},
											{"Calibrated Temperature", "0x11", "16", "0x0000", "RO", "RAM"},
											{"Temp Mode", "0x13", "5", "0x00", "R/W", "Both"},
											{"Sensor Offset Cal Config", "0x14", "3", "0x0", "R/W", "RAM"},
											{"Analog Filter BW", "0x15", "2", "0x0", "R/W", "RAM"},
											{"Zero Press. Offset RAM Override", "0x1A", "16", "0x0000", "R/W", "RAM"},
											{"Zero Press. Offset Select", "0x1C", "1", "0x0", "R/W", "RAM"},
											{"Analog Out Stage", "0x1E", "8", "0x00", "R/W", "RAM"},
											{"SLP_MR", "0x9B", "16", "0x0000", "R/W", "RAM"},
											{"SLP_MREF", "0x9D", "16", "0x0000", "R/W", "RAM"},
											{"CP_Control_1", "0x9F", "8", "0x00", "R/W", "RAM"},
											{"CP_Control_2", "0xA0", "8", "0x00", "R/W", "RAM"},
											{"MTP_Control", "0xA2", "8", "0x00", "R/W", "RAM"},
											{"MTP_Status", "0xA3", "8", "0x00", "R/W", "RAM"},
											{"MTP_PROT_ADDR", "0xA4", "8", "0x00", "R/W", "RAM"},
											{"MTP_PROT_WDATA", "0xA5", "16", "0x0000", "R/W", "RAM"},
											{"MTP_PROT_RDATA", "0xA7", "16", "0x0000", "RO", "RAM"},
											{"MTP_LEVEL", "0xA9", "16", "0x0000", "RO", "RAM"},
											{"SLP_MRV", "0xAB", "16", "0x0000", "R/W", "RAM"},
											{"SMP_MREFV", "0xAD", "16", "0x0000", "R/W", "RAM"},
											{"MTP_DATA0", "0xAF", "16", "0x0000", "R/W", "RAM"},
											{"MTP_ADDR", "0xB1", "8", "0x00", "R/W", "RAM"}
			};

			// These nine registers come after the 60 generated MTP rows, so their grid row indices
			// 60 to 68 match their listed addresses 0x3C to 0x44.
			String[,] memoryRegisterField = { {"PRESSURE_THRESOLD", "0x3C", "16", "0x0000", "R/W", "MTP"},
											{"ZERO_SENSOR_OFFSET", "0x3D", "16", "0x0000", "R/W", "MTP"},
											{"TEMP_OFFSET", "0x3E", "16", "0x0000", "R/W", "MTP"},
											{"CLIPPING_THRESHOLD", "0x3F", "16", "0x0000", "R/W", "MTP"},
											{"DIAGNOSTIC_RANGE", "0x40", "16", "0x0000", "R/W", "MTP"},
											{"FUNC_CONFIGURATION", "0x41", "16", "0x0000", "R/W", "MTP"},
											{"PGA_TEMP_PRES_GAIN", "0x42", "16", "0x0000", "R/W", "MTP"},
											{"MISCELLANEOUS", "0x43", "16", "0x0000", "R/W", "MTP"},
											{"CONFIG MTP", "0x44", "16", "0x004D", "R/W", "MTP"}
			};

			// Twenty 32-bit coefficients, each split into an LSB and an MSB 16-bit half, give the
			// 40 entries used one-for-one by the coefficient grid loop.
			String[] mtpCoefficientField = {
				"K0 co-efficient LSB 16bit[15:0]",
				"K0 co-efficient MSB 16bit[31:16]",
				"K1 co-efficient LSB 16bit[15:0]",
				"K1 co-efficient MSB 16bit[31:16]",
				"K2 co-efficient LSB 16bit[15:0]",
				"K2 co-efficient MSB 16bit[31:16]",
				"K3 co-efficient LSB 16bit[15:0]",
				"K3 co-efficient MSB 16bit[31:16]",
				"H0 co-efficient LSB 16bit[15:0]",
				"H0 co-efficient MSB 16bit[31:16]",
				"H1 co-efficient LSB 16bit[15:0]",
				"H1 co-efficient MSB 16bit[31:16]",
				"H2 co-efficient LSB 16bit[15:0]",
				"H2 co-efficient MSB 16bit[31:16]",
				"H3 co-efficient LSB 16bit[15:0]",
				"H3 co-efficient MSB 16bit[31:16]",
				"G0 co-efficient LSB 16bit[15:0]",
				"G0 co-efficient MSB 16bit[31:16]",
				"G1 co-efficient LSB 16bit[15:0]",
				"G1 co-efficient MSB 16bit[31:16]",
				"G2 co-efficient LSB 16bit[15:0]",
				"G2 co-efficient MSB 16bit[31:16]",
				"G3 co-efficient LSB 16bit[15:0]",
				"G3 co-efficient MSB 16bit[31:16]",
				"N0 co-efficient LSB 16bit[15:0]",
				"N0 co-efficient MSB 16bit[31:16]",
				"N1 co-efficient LSB 16bit[15:0]",
				"N1 co-efficient MSB 16bit[31:16]",
				"N2 co-efficient LSB 16bit[15:0]",
				"N2 co-efficient MSB 16bit[31:16]",
				"N3 co-efficient LSB 16bit[15:0]",
				"N3 co-efficient MSB 16bit[31:16]",
				"M0 co-efficient LSB 16bit[15:0]",
				"M0 co-efficient MSB 16bit[31:16]",
				"M1 co-efficient LSB 16bit[15:0]",
				"M1 co-efficient MSB 16bit[31:16]",
				"M2 co-efficient LSB 16bit[15:0]",
				"M2 co-efficient MSB 16bit[31:16]",
				"M3 co-efficient LSB 16bit[15:0]",
				"M3 co-efficient MSB 16bit[31:16]",
			};

			/* build register tables */
			{
				int i;
				int j;
				int k;
				// The bound of 32 matches the row count of ramRegisterField; a shorter table would
				// throw IndexOutOfRangeException.
				for (i = 0; i < 32; i++)
				{
					// Every entry in the table is either Both or RAM, so all 32 rows are added.
					if ((ramRegisterField[i, 5] == "Both") || (ramRegisterField[i, 5] == "RAM"))
					{
						k = RamTabDataGridView.Rows.Add();
						RamTabDataGridView.Rows[k].Cells[0].Value = ramRegisterField[i, 0];
						RamTabDataGridView.Rows[k].Cells[0].ReadOnly = true;
						RamTabDataGridView.Rows[k].Cells[1].Value = ramRegisterField[i, 1];
						RamTabDataGridView.Rows[k].Cells[1].ReadOnly = true;
						RamTabDataGridView.Rows[k].Cells[2].Value = ramRegisterField[i, 2];
						RamTabDataGridView.Rows[k].Cells[2].ReadOnly = true;
						// Grid column 3 takes access (table column 4) and grid column 4 takes the
						// default (table column 3); the table order and grid order differ.
						RamTabDataGridView.Rows[k].Cells[3].Value = ramRegisterField[i, 4];
						RamTabDataGridView.Rows[k].Cells[3].ReadOnly = true;
						// The default value cell is the only text cell left editable.
						RamTabDataGridView.Rows[k].Cells[4].Value = ramRegisterField[i, 3];
						RamTabDataGridView.Rows[k].Cells[5].Value = true;

						// k is the row index returned by Add, so rows 0, 2, 4 and so on are
						// shaded.
						if ((k % 2) == 0)
						{
							RamTabDataGridView.Rows[k].DefaultCellStyle.BackColor = Color.LightGray;
						}
					}
				}
				// The MTP grid is filled in address order, 40 CAL rows, then 16 SP rows, then 4
				// DIAG rows, so the row index j doubles as the address.
				for (i = 0; i < 40; i++)
				{
					j = MtpTabDataGridView.Rows.Add();
					MtpTabDataGridView.Rows[j].Cells[0].Value = "CAL_DATA" + i.ToString();
					MtpTabDataGridView.Rows[j].Cells[0].ReadOnly = true;
					// The address is formatted from the row index, not the loop counter; for
					// example the first SP row has j = 40 and shows 0x28.
					MtpTabDataGridView.Rows[j].Cells[1].Value = "0x" + j.ToString("X2");
					MtpTabDataGridView.Rows[j].Cells[1].ReadOnly = true;
					MtpTabDataGridView.Rows[j].Cells[2].Value = "16";
					MtpTabDataGridView.Rows[j].Cells[2].ReadOnly = true;
					MtpTabDataGridView.Rows[j].Cells[3].Value = "R/W";
					MtpTabDataGridView.Rows[j].Cells[3].ReadOnly = true;

					// Only CAL_DATA2 and CAL_DATA16 start at 0x0001; the other 38 CAL rows start
					// at 0x0000.
					if ((i == 2) || (i == 0x10))
					{
						MtpTabDataGridView.Rows[j].Cells[4].Value = "0x0001";
					}
					else
					{
						MtpTabDataGridView.Rows[j].Cells[4].Value = "0x0000";
					}

					MtpTabDataGridView.Rows[j].Cells[5].Value = true;

					if ((j % 2) == 0)
					{
						MtpTabDataGridView.Rows[j].DefaultCellStyle.BackColor = Color.LightGray;
					}
				}
				for (i = 0; i < 16; i++)
				{
					j = MtpTabDataGridView.Rows.Add();
					MtpTabDataGridView.Rows[j].Cells[0].Value = "SP_DATA" + i.ToString();
					MtpTabDataGridView.Rows[j].Cells[0].ReadOnly = true;
					// SP rows occupy indices 40 to 55, giving addresses 0x28 to 0x37.
					MtpTabDataGridView.Rows[j].Cells[1].Value = "0x" + j.ToString("X2");
					MtpTabDataGridView.Rows[j].Cells[1].ReadOnly = true;
					MtpTabDataGridView.Rows[j].Cells[2].Value = "16";
					MtpTabDataGridView.Rows[j].Cells[2].ReadOnly = true;
					MtpTabDataGridView.Rows[j].Cells[3].Value = "R/W";
					MtpTabDataGridView.Rows[j].Cells[3].ReadOnly = true;
					MtpTabDataGridView.Rows[j].Cells[4].Value = "0x0000";
					MtpTabDataGridView.Rows[j].Cells[5].Value = true;

					if ((j % 2) == 0)
					{
						MtpTabDataGridView.Rows[j].DefaultCellStyle.BackColor = Color.LightGray;
					}
				}
				for (i = 0; i < 4; i++)
				{
					j = MtpTabDataGridView.Rows.Add();
					MtpTabDataGridView.Rows[j].Cells[0].Value = "DIAG_DATA" + i.ToString();
					MtpTabDataGridView.Rows[j].Cells[0].ReadOnly = true;
					// DIAG rows occupy indices 56 to 59, giving addresses 0x38 to 0x3B, just
					// before the fixed registers at 0x3C.
					MtpTabDataGridView.Rows[j].Cells[1].Value = "0x" + j.ToString("X2");
					MtpTabDataGridView.Rows[j].Cells[1].ReadOnly = true;
					MtpTabDataGridView.Rows[j].Cells[2].Value = "16";
					MtpTabDataGridView.Rows[j].Cells[2].ReadOnly = true;
					MtpTabDataGridView.Rows[j].Cells[3].Value = "R/W";
					MtpTabDataGridView.Rows[j].Cells[3].ReadOnly = true;
					// All four DIAG rows start at 0xFF00 rather than zero.
					MtpTabDataGridView.Rows[j].Cells[4].Value = "0xFF00";
					MtpTabDataGridView.Rows[j].Cells[5].Value = true;

					if ((j % 2) == 0)
					{
						MtpTabDataGridView.Rows[j].DefaultCellStyle.BackColor = Color.LightGray;
					}
				}
				// The bound of 9 matches the row count of memoryRegisterField; addresses here come
				// from the table rather than from j.
				for (i = 0; i < 9; i++)
				{
					j = MtpTabDataGridView.Rows.Add();
					MtpTabDataGridView.Rows[j].Cells[0].Value = memoryRegisterField[i, 0];
					MtpTabDataGridView.Rows[j].Cells[0].ReadOnly = true;
					MtpTabDataGridView.Rows[j].Cells[1].Value = memoryRegisterField[i, 1];
					MtpTabDataGridView.Rows[j].Cells[1].ReadOnly = true;
					MtpTabDataGridView.Rows[j].Cells[2].Value = memoryRegisterField[i, 2];
					MtpTabDataGridView.Rows[j].Cells[2].ReadOnly = true;
					MtpTabDataGridView.Rows[j].Cells[3].Value = memoryRegisterField[i, 4];
					MtpTabDataGridView.Rows[j].Cells[3].ReadOnly = true;
					MtpTabDataGridView.Rows[j].Cells[4].Value = memoryRegisterField[i, 3];
					MtpTabDataGridView.Rows[j].Cells[5].Value = true;

					if ((j % 2) == 0)
					{
						MtpTabDataGridView.Rows[j].DefaultCellStyle.BackColor = Color.LightGray;
					}
				}
				// In the coefficient grid the address is the loop index i, the value cell is
				// explicitly editable and the description comes from mtpCoefficientField[i].
				for (i = 0; i < 40; i++)
				{
					j = PMtpTabDataGridView.Rows.Add();
					PMtpTabDataGridView.Rows[j].Cells[0].Value = "0x" + i.ToString("X2");
					PMtpTabDataGridView.Rows[j].Cells[0].ReadOnly = true;
					PMtpTabDataGridView.Rows[j].Cells[1].Value = "0x0000";
					PMtpTabDataGridView.Rows[j].Cells[1].ReadOnly = false;
					PMtpTabDataGridView.Rows[j].Cells[2].Value = mtpCoefficientField[i];
					PMtpTabDataGridView.Rows[j].Cells[3].Value = true;

					if ((j % 2) == 0)
					{
						PMtpTabDataGridView.Rows[j].DefaultCellStyle.BackColor = Color.LightGray;
					}
				}
			}
		}

		/// <summary>
		/// Configures the scope's X axis as a sample counter with a tick at every sample and a
		/// fixed maximum, then clears each channel and draws it as a 2-pixel line with visible
		/// points.
		/// </summary>
		private void initializeScope()
		{
			scope_Scope.XAxis.AxisLabel.Text = "Samples";
			scope_Scope.XAxis.Format.FixedPrecision = false;
			scope_Scope.XAxis.Format.Precision = 1;
			scope_Scope.XAxis.Format.PrecisionMode = Ixvotix.PlotLab.PrecisionMode.DecimalPlace;
			scope_Scope.XAxis.MajorTicks.Mode = Ixvotix.PlotLab.MajorTicksMode.Step;
			scope_Scope.XAxis.MajorTicks.Step = 1;
			scope_Scope.XAxis.Max.Tick.AutoScale = false;
			scope_Scope.XAxis.Visible = true;

			// Clearing every channel's data here discards any plot left from an earlier run.
			for (int i = 0; i < scope_Scope.Channels.Count; i++)
			{
				scope_Scope.Channels[i].Data.Clear();
				scope_Scope.Channels[i].ChannelMode = Ixvotix.PlotLab.ScopeChannelMode.Line;
				scope_Scope.Channels[i].Width = 2;
				scope_Scope.Channels[i].Points.Visible = true;
			}

			scope_Scope.YAxis.Format.Precision = 2;
		}

		/// <summary>
		/// Handles the bridge's disconnect event. Invoke blocks the calling thread until the UI
		/// thread has run the cleanup.
		/// </summary>
		public void onDisconnect()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(() => { this.onDisconnect(); }));
			}
			else
			{
				// The bridge is closed and nulled before OnDisconnection, whose null-conditional
				// close then does nothing.
				bridge666FTHR.close();
				bridge666FTHR = null;
				OnDisconnection();
				// The port is cleared only after OnDisconnection has logged it, so the log line
				// still names the port; clearing it also makes isConnected return false.
				bridgePort = "";
				maximStatusStrip.SectionStatus.Text = "Disconnected";

			}
		}

		/// <summary>
		/// Disables the timer on its first elapsed event, so each enable gives a single timeout
		/// signal.
		/// </summary>
		private void OnTimedOutSignalEvent(Object source, ElapsedEventArgs e)
		{
			timerOutSignal.Enabled = false;
		}

		private void inputMuxLabel_Click(object sender, EventArgs e) { }
		private void statusLabel_Click(object sender, EventArgs e) { }
		/// <summary>
		/// Index 0 disables both drive-value lists, index 1 enables only the voltage list, index 2
		/// enables only the current list; any other index leaves both as they are.
		/// </summary>
		private void bridgeDriveModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (bridgeDriveModeComboBox.SelectedIndex == 0)
			{
				bridgeDriveCurrentComboBox.Enabled = false;
				bridgeDriveVoltageComboBox.Enabled = false;
			}
			else if (bridgeDriveModeComboBox.SelectedIndex == 1)
			{
				bridgeDriveCurrentComboBox.Enabled = false;
				bridgeDriveVoltageComboBox.Enabled = true;
			}
			else if (bridgeDriveModeComboBox.SelectedIndex == 2)
			{
				bridgeDriveCurrentComboBox.Enabled = true;
				bridgeDriveVoltageComboBox.Enabled = false;
			}
		}

		/// <summary>
		/// Toggles the mux label between 0 and 1 and swaps the + and - marks on the two pressure
		/// PGA inputs; any other button text is left alone.
		/// </summary>
		private void inputMuxButton_Click(object sender, EventArgs e)
		{
			if (inputMuxButton.Text == "0")
			{
				inputMuxButton.Text = "1";
				pressPgaInput0.Text = "-";
				pressPgaInput1.Text = "+";
			}
			else if (inputMuxButton.Text == "1")
			{
				inputMuxButton.Text = "0";
				pressPgaInput0.Text = "+";
				pressPgaInput1.Text = "-";
			}
		}

		/// <summary>
		/// Called by the port-selection dialog; an empty port string also tells the current device
		/// to disconnect its bridge.
		/// </summary>
		private void FormSelectBridge_SetPortEvent(String port)
		{
			bridgePort = port;
			if (port == "")
			{
				selectedDevice.disconnectBridge();
			}
		}

		/// <summary>
		/// Shared cleanup used by the dialog's abort and error paths and by onDisconnect; the
		/// null-conditional close allows calls with no open bridge.
		/// </summary>
		private void OnDisconnection()
		{
			bridge666FTHR?.close();
			bridgeConnected = false;
			AddTextToStatusLog("Disconnected " + bridgePort + " device!");
		}

		/// <summary>
		/// Signature used to re-enter AddTextToStatusLog on the UI thread through Invoke.
		/// </summary>
		delegate void StatusLogDelegate(String text);
		/// <summary>
		/// Appends a timestamped line to the status log only while the logging box is checked;
		/// otherwise the text is dropped.
		/// </summary>
		private void AddTextToStatusLog(String text)
		{
			if (chkbxEnLogging.Checked)
			{
				if (InvokeRequired)
				{
					Invoke(new StatusLogDelegate(AddTextToStatusLog), new object[] { text });
				}
				else
				{
					// The first entry is written without a leading newline, so the log never
					// starts with a blank line.
					if (rtbStatusLog.Text == "")
					{
						rtbStatusLog.Text += DateTime.Now.ToLongTimeString() + " - " + text;
					}
					else
					{
						rtbStatusLog.Text += Environment.NewLine + DateTime.Now.ToLongTimeString() + " - " + text;
					}

					// Moving the caret to the end and scrolling keeps the newest entry visible.
					rtbStatusLog.SelectionStart = rtbStatusLog.Text.Length;
					rtbStatusLog.ScrollToCaret();
				}
			}
		}

		/// <summary>
		/// Shows the port dialog modally. OK replaces any open bridge with a new one and builds the
		/// device on it, Abort disconnects, and the dialog is disposed on every path.
		/// </summary>
		private void selectPortToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FormSelectBridge selectBridgeForm = new FormSelectBridge(bridgePort);
			selectBridgeForm.SetPortEvent += new FormSelectBridge.SetPortEventDelegate(FormSelectBridge_SetPortEvent);
			DialogResult result = selectBridgeForm.ShowDialog();
			if (result == System.Windows.Forms.DialogResult.OK)
			{
				// An existing bridge is closed first so only one connection is open at a time.
				if (bridge666FTHR != null) { bridge666FTHR.close(); bridge666FTHR = null; }
				bridgePort = selectBridgeForm.SelectedPort;
				try
				{
					// The packet and disconnect handlers are attached before the device is
					// created, so packets received during device setup are routed to this form.
					bridge666FTHR = new UsbGate(bridgePort);
					bridge666FTHR.onPacketReceived += new UsbGate.PacketListener(onPacketReceived);
					bridge666FTHR.onDisconnect += new UsbGate.OnDisconnect(onDisconnect);
					// The device is created on the I2C interface and records any error from its
					// setup in errNo, which is checked next.
					selectedDevice = new MAX40109_Device(bridge666FTHR, MAX40109_Device.INTERFACE.I2C);
					// On a timeout the bridge is closed and the port cleared before the method
					// returns, so the form does not count itself connected.
					if (selectedDevice.errNo == ERR_TIMEOUT)
					{
						AddTextToStatusLog("Packet Receive Timed-out: Cannot communicate with the device!");
						bridge666FTHR.close();
						bridge666FTHR = null;
						bridgePort = "";
						selectBridgeForm.Dispose();
						return;
					}
					// The status-log handler is attached only once the device has answered.
					selectedDevice.statusLogEvent += new MAX40109_Device.statusLogEventDelegate(SelectedDevice_statusLog);
				}
				catch (Exception except)
				{
					// Any exception while opening the bridge or creating the device leaves the
					// form fully disconnected with an empty port.
					Console.WriteLine("{0} Exception caught.", except);
					bridge666FTHR?.close();
					bridge666FTHR = null;
					OnDisconnection();
					bridgePort = "";
					selectBridgeForm.Dispose();
					AddTextToStatusLog("Cannot communicate with the device!");
					return;
				}
				AddTextToStatusLog("Connected " + bridgePort + " device!");
				maximStatusStrip.SectionStatus.Text = "Connected";
			}
			else if (result == System.Windows.Forms.DialogResult.Abort)
			{
				// Abort from the dialog only closes the bridge and logs; bridgePort keeps its
				// value, so isConnected still reports true.
				OnDisconnection();
				maximStatusStrip.SectionStatus.Text = "Disconnected";
			}
			selectBridgeForm.Dispose();
		}


		/*                          ON PACKET RECEIVED                      */
		private void onPacketReceived(Packet packet)
		{
			// BeginInvoke queues the handler on the UI thread without blocking the bridge's
			// receiving thread.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new MethodInvoker(() => { this.onPacketReceived(packet); }));
			}
			else
			{
				if (packet.errorCode != 0) Console.WriteLine(packet.getErrorMsg());
				// Only replies matching the device's GPIO read packet id are handled; bit 0 of the
				// first payload byte sets the alert indicator, 1 for green and 0 for red.
				if (packet.id == selectedDevice.gpioReadPacket.id)
				{
					alertPinStatusIndicator.IndicatorColor = ((packet.payload[0] & 1) == 1) ? LookAndFeel.StatusIndicatorColor.Green : LookAndFeel.StatusIndicatorColor.Red;

					Console.WriteLine("GPIO Packet Received Value: {0}", packet.payload[0]);
				}
				else
				{
					Console.WriteLine("Unknown Packet Received {0}", packet.id);
				}
			}
		}

		
		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Application.Exit();

		}
		private void datasheetToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Opens the datasheet address through the shell's default handler.
			System.Diagnostics.Process.Start("https://datasheets.example/en/ds/MAX40109.pdf");
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The splash form is shown modally and disposed once it closes.
			RALDARENSplashScreenForm raldarenSplashScreenForm = new RALDARENSplashScreenForm(-1);
			raldarenSplashScreenForm.ShowDialog();
			raldarenSplashScreenForm.Dispose();

		}

		/* Return Evaluation board communication port connection status     */
		private bool isConnected()
		{
			// Connection is judged only by a non-empty bridgePort, not by the bridgeConnected flag
			// or an open bridge.
			if (string.IsNullOrEmpty(bridgePort))
				return false;
			return true;
		}
		/// <summary>
		/// Reads the RAM registers one by one and decodes their bit fields into the matching
		/// controls. The first three reads each stop on failure; the later reads are combined and
		/// checked together.
		/// </summary>
		private void readAllRegisterButton_Click(object sender, EventArgs e)
		{
			if (!isConnected())
			{
				AddTextToStatusLog("EV Kit not found.");
				return;
			}

			bool success = true;
			try
			{
				byte regByte;
				ushort regWord;
				success = selectedDevice.readData(MAX40109_Device.RAM.CONFIGURATION, out regWord);
				if (success == false)
				{
					MessageBox.Show("Communication Error!");
					AddTextToStatusLog("Communication Error!");
					return;
				}
				// Bit 0 of Configuration is the input mux: 0 puts + on input 0, 1 swaps the
				// polarity.
				if ((regWord & 0x0001) == 0)
				{
					inputMuxButton.Text = "0";
					pressPgaInput0.Text = "+";
					pressPgaInput1.Text = "-";
				}
				else
				{
					inputMuxButton.Text = "1";
					pressPgaInput0.Text = "-";
					pressPgaInput1.Text = "+";
				}

				// Bits 3:1 give the alert mode index; for example 0x000A gives (0x000A & 0x000E)
				// >> 1 = 5.
				alertModeComboBox.SelectedIndex = (regWord & 0x000E) >> 1;
				tempCurrentComboBox.SelectedIndex = (regWord & 0x0030) >> 4;

				// Bit 7 set means the shutdown toggle is shown unchecked, so the toggle is the
				// inverse of the bit.
				if (((regWord & 0x0080) >> 7) == 1)
					shutdownToggleButton.Checked = false;
				else
					shutdownToggleButton.Checked = true;

				currSrcRefResComboBox.SelectedIndex = (regWord & 0x0100) >> 8;
				refInExtComboBox.SelectedIndex = (regWord & 0x0200) >> 9;
				// Bits 12:10 select the digital filter; 0x1C00 gives index 7.
				digitalFilterComboBox.SelectedIndex = (regWord & 0x1C00) >> 10;
				pressureCalBypassComboBox.SelectedIndex = (regWord & 0x2000) >> 13;
				tempCalBypassComboBox.SelectedIndex = (regWord & 0x4000) >> 14;
				mtpEnComboBox.SelectedIndex = (regWord & 0x8000) >> 15;
				// The ADC tab's filter list mirrors the configuration tab's list.
				adcDigitalFilterComboBox.SelectedIndex = digitalFilterComboBox.SelectedIndex;

				success = selectedDevice.readData(MAX40109_Device.RAM.STATUS, out regWord);
				if (success == false)
				{
					MessageBox.Show("Communication Error!");
					AddTextToStatusLog("Communication Error!");
					return;
				}
				// In Status bits 11 down to 0 each drive one indicator; a set bit shows green and
				// a clear bit shows red.
				drvFaultStatusIndicator.IndicatorColor = ((regWord & 0x0800) >> 11) == 1 ? LookAndFeel.StatusIndicatorColor.Green : LookAndFeel.StatusIndicatorColor.Red;
				intFaultStatusIndicator.IndicatorColor = ((regWord & 0x0400) >> 10) == 1 ? LookAndFeel.StatusIndicatorColor.Green : LookAndFeel.StatusIndicatorColor.Red;
				tempReadyStatusIndicator.IndicatorColor = ((regWord & 0x0200) >> 9) == 1 ? LookAndFeel.StatusIndicatorColor.Green : LookAndFeel.StatusIndicatorColor.Red;
				pressReadyStatusIndicator.IndicatorColor = ((regWord & 0x0100) >> 8) == 1 ? LookAndFeel.StatusIndicatorColor.Green : LookAndFeel.StatusIndicatorColor.Red;
				uvDrvStatusIndicator.IndicatorColor = ((regWord & 0x0080) >> 7) == 1 ? LookAndFeel.StatusIndicatorColor.Green : LookAndFeel.StatusIndicatorColor.Red;
				ovDrvStatusIndicator.IndicatorColor = ((regWord & 0x0040) >> 6) == 1 ? LookAndFeel.StatusIndicatorColor.Green : LookAndFeel.StatusIndicatorColor.Red;
				uvIntStatusIndicator.IndicatorColor = ((regWord & 0x0020) >> 5) == 1 ? LookAndFeel.StatusIndicatorColor.Green : LookAndFeel.StatusIndicatorColor.Red;
				ovIntStatusIndicator.IndicatorColor = ((regWord & 0x0010) >> 4) == 1 ? LookAndFeel.StatusIndicatorColor.Green : LookAndFeel.StatusIndicatorColor.Red;
				uvInpNegativeStatusIndicator.IndicatorColor = ((regWord & 0x0008) >> 3) == 1 ? LookAndFeel.StatusIndicatorColor.Green : LookAndFeel.StatusIndicatorColor.Red;
				ovInpNegativeStatusIndicator.IndicatorColor = ((regWord & 0x0004) >> 2) == 1 ? LookAndFeel.StatusIndicatorColor.Green : LookAndFeel.StatusIndicatorColor.Red;
				uvInpPositiveStatusIndicator.IndicatorColor = ((regWord & 0x0002) >> 1) == 1 ? LookAndFeel.StatusIndicatorColor.Green : LookAndFeel.StatusIndicatorColor.Red;
				ovInpPositiveStatusIndicator.IndicatorColor = ((regWord & 0x0001) == 1) ? LookAndFeel.StatusIndicatorColor.Green : LookAndFeel.StatusIndicatorColor.Red;

				success = selectedDevice.readData(MAX40109_Device.RAM.PGA_PRESSURE_GAIN, out regByte);
				if (success == false)
				{
					MessageBox.Show("Communication Error!");
					AddTextToStatusLog("Communication Error!");
					return;
				}

				// Searches the gain table for the read byte. If several entries match, the last
				// one wins; with no match the combo keeps its old selection.
				for (int i = 0; i < selectedDevice.pgaPressureGainRegisterSettings.Length; i++)
				{
					if (selectedDevice.pgaPressureGainRegisterSettings[i] == regByte)
					{
						pgaPressGainComboBox.SelectedIndex = i;
					}
				}

				// The non-short-circuit & still runs every read after a failure and updates
				// controls from whatever each read returned; the combined result is checked only
				// after the zero-pressure offset select read.
				success = success & selectedDevice.readData(MAX40109_Device.RAM.CURRENT_SOURCE, out regByte);
				bridgeDriveCurrentComboBox.SelectedIndex = regByte;

				success = success & selectedDevice.readData(MAX40109_Device.RAM.ADC_SAMPLE_RATE, out regByte);
				// Bit 0 is the temperature rate and bits 3:1 the pressure rate; both are copied to
				// the ADC tab lists too.
				sampleRateTempComboBox.SelectedIndex = (regByte & 0x0001);
				sampleRatePressureComboBox.SelectedIndex = (regByte & 0x000E) >> 1;
				AdcSampleRatePressureComboBox.SelectedIndex = sampleRatePressureComboBox.SelectedIndex;
				AdcSampleRateTempComboBox.SelectedIndex = sampleRateTempComboBox.SelectedIndex;

				success = success & selectedDevice.readData(MAX40109_Device.RAM.INTERRUPT_ENABLE, out regWord);
				// Bits 0 to 9 of Interrupt Enable each set one check box, in the same bit order as
				// the Status indicators.
				OvInpPlusCheckBox.Checked = (((regWord & 0x0001) == 1) ? true : false);
				UvInpPlusCheckBox.Checked = (((regWord & 0x0002) == 2) ? true : false);
				OvInpMinusCheckBox.Checked = (((regWord & 0x0004) == 4) ? true : false);
				UvInpMinusCheckBox.Checked = (((regWord & 0x0008) == 8) ? true : false);
				OvIntCheckBox.Checked = (((regWord & 0x0010) == 16) ? true : false);
				UvIntCheckBox.Checked = (((regWord & 0x0020) == 32) ? true : false);
				OvDrvCheckBox.Checked = (((regWord & 0x0040) == 64) ? true : false);
				UvDrvCheckBox.Checked = (((regWord & 0x0080) == 128) ? true : false);
				pressReadyCheckBox.Checked = (((regWord & 0x0100) == 256) ? true : false);
				tempReadyCheckBox.Checked = (((regWord & 0x0200) == 512) ? true : false);

				success = success & selectedDevice.readData(MAX40109_Device.RAM.BRIDGE_DRIVE, out regByte);
				// Codes map as follows: 0 is mode 0, 1 is current mode (index 2), and 2 to 5 are
				// voltage mode with voltage indices 3, 2, 0 and 1. Codes above 5 change nothing.
				if (regByte == 0)
				{
					bridgeDriveModeComboBox.SelectedIndex = 0;
				}
				else if (regByte == 1)
				{
					bridgeDriveModeComboBox.SelectedIndex = 2;
				}
				else if (regByte == 2)
				{
					bridgeDriveModeComboBox.SelectedIndex = 1;
					bridgeDriveVoltageComboBox.SelectedIndex = 3;
				}
				else if (regByte == 3)
				{
					bridgeDriveModeComboBox.SelectedIndex = 1;
					bridgeDriveVoltageComboBox.SelectedIndex = 2;
				}
				else if (regByte == 4)
				{
					bridgeDriveModeComboBox.SelectedIndex = 1;
					bridgeDriveVoltageComboBox.SelectedIndex = 0;
				}
				else if (regByte == 5)
				{
					bridgeDriveModeComboBox.SelectedIndex = 1;
					bridgeDriveVoltageComboBox.SelectedIndex = 1;
				}

				success = success & selectedDevice.readData(MAX40109_Device.RAM.PGA_TEMPERATURE_GAIN, out regByte);
				pgaTempGainComboBox.SelectedIndex = regByte;

				success = success & selectedDevice.readData(MAX40109_Device.RAM.TEMP_MODE, out regByte);
				// Bits 2:0 select the temperature mode and bits 4:3 the voltage divider; 0x1B
				// gives mode 3 and divider 3.
				tempModeComboBox.SelectedIndex = (regByte & 0x0007);
				voltageDividerComboBox.SelectedIndex = ((regByte & 0x0018) >> 3);

				success = success & selectedDevice.readData(MAX40109_Device.RAM.SENSOR_OFFSET_CAL_CONFIG, out regByte);
				// Bits 0, 1 and 2 select the PGA mode, current source and trim resistor.
				pgaModeComboBox.SelectedIndex = (regByte & 0x0001);
				currentSourceComboBox.SelectedIndex = ((regByte & 0x0002) >> 1);
				trimResistorComboBox.SelectedIndex = ((regByte & 0x0004) >> 2);

				success = success & selectedDevice.readData(MAX40109_Device.RAM.ANALOG_FILTER_BW, out regByte);
				analogFilterBWComboBox.SelectedIndex = regByte;
				success = success & selectedDevice.readData(MAX40109_Device.RAM.ZERO_PRESSURE_OFFSET_RAM_OVERRIDE, out regWord);
				// The 16-bit word is read as two's complement: 0xFFFF becomes 65535 - 65536 = -1,
				// and 0x8000 becomes -32768.
				zeroPressureRamOverrideValueNumericUpDown.Value = ((regWord < 32768) ? regWord : (regWord - 65536));

				success = success & selectedDevice.readData(MAX40109_Device.RAM.ZERO_PRESSURE_OFFSET_SELECT, out regByte);
				if (success == false)
				{
					MessageBox.Show("Communication Error!");
					AddTextToStatusLog("Communication Error!");
					return;
				}
				zpoOverrideComboBox.SelectedIndex = (regByte & 0x0001);

				// bits [7:4] are reserved
				success = selectedDevice.readData(MAX40109_Device.RAM.ANALOG_OUTPUT_STAGE, out regByte);
				// Only the low nibble is used, so a byte of 0xF3 decodes as 3.
				regByte &= 0x0F;
				if (success == false)
				{
					MessageBox.Show("Communication Error!");
					AddTextToStatusLog("Communication Error!");
					return;
				}
				// Codes 0 and 1 both select the first entry, and any higher code n selects entry n
				// - 1; for example 5 selects index 4.
				AOSComboBox.SelectedIndex = (regByte == 0) ? 0 : regByte - 1;
			}
			catch (Exception exception)
			{
				// Any exception from a read or from setting a control index is shown with its full
				// trace, and the controls decoded up to that point keep their new values.
				MessageBox.Show(" Exception occured. Please try again.\nException trace: " + exception.ToString());
			}
		}
	}
}
