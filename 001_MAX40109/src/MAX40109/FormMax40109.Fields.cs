/*
 * Holds the state that the main form's partial files share: the selected device, the bridge
 * connection and its port, the child dialogs, the fast ADC read thread with its counters, and four
 * fixed-size sample histories. The constructor builds the designer controls first, then the tables
 * and the scope. It then allocates the histories and wires the timer's Elapsed handler, so every
 * buffer exists before any handler can use it.
 */
using System;
using System.Threading;
using FenriTra;

namespace MAX40109
{
    // The form's constructor and the fields the other partial files use.
    public partial class FormMax40109 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each of the four sample histories holds this many doubles.
        /// </summary>
        const int MAX_SAMPLES = 16384;
        const int ERR_TIMEOUT = MAX40109_Device.ERR_TIMEOUT;

        MAX40109_Device selectedDevice;
        // Internal: VddhvOwSettings sends the software 1-Wire module settings through it.
        internal UsbGate bridge666FTHR;
        string bridgePort = "";
        bool bridgeConnected;
        i2cJumperVerificationForm i2CJumperVerificationForm;
        VddhvOwSettings vddhvOwSettingsForm;
        FormRegisterReadWrite registerReadWriteForm;
        FormSerialSettings serialSettingsForm;
        Thread fastAdcReadThread;
        uint dataValueCounter;
        uint updated_sample_cnt;
        ushort read_call_cnt;
        int sps_cnt;
        double[] MAX40109_UC_pressure_sample_history;
        double[] MAX40109_UC_temperature_sample_history;
        double[] MAX40109_C_pressure_sample_history;
        double[] MAX40109_C_temperature_sample_history;
        System.Timers.Timer timerOutSignal;

        public FormMax40109()
        {
            InitializeComponent();
            buildTables();
            initializeScope();
            MAX40109_UC_pressure_sample_history = new double[MAX_SAMPLES];
            MAX40109_UC_temperature_sample_history = new double[MAX_SAMPLES];
            MAX40109_C_pressure_sample_history = new double[MAX_SAMPLES];
            MAX40109_C_temperature_sample_history = new double[MAX_SAMPLES];
            // The timer is created stopped. With no SynchronizingObject set, Elapsed is raised on
            // a thread-pool thread, not on the UI thread.
            timerOutSignal = new System.Timers.Timer();
            timerOutSignal.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedOutSignalEvent);
        }

        /// <summary>
        /// Forwards device status text to the form's status log.
        /// </summary>
        private void SelectedDevice_statusLog(string text)
        {
            AddTextToStatusLog(text);
        }
    }
}
