// Stand-in for the MAX40109 pressure-sensor chip on the bridge board: 8-bit register addresses
// (16-bit registers MSB at the address, LSB at the next; the pointer auto-increments), ADC results
// that follow a slow sine, the MTP word store and the active-low ALERT pin on board input 0.2,
// updated at each bus access.
// I2C at 0x40 takes {reg, data...} and reads from reg on. SPI, 1-Wire and VDDHV 1-Wire take the
// frame {FRAME_WRITE, reg, data...} or {FRAME_READ, reg}; SPI answers during the dummy bytes after it.
// MTP: A2 <- 0x10, A4 <- word, then A5 (16) <- value stores the word, or R A7 (16) reads it;
// B1 <- word, AF (16) <- value, A2 <- 0x01 burns it. The VDDHV power-on sequence resets the
// registers and reloads the words from the burned ones, which last for the board's run.
using System;

namespace BridgeBoard
{
    public class Max40109Chip : II2CDevice, ISpiDevice, ISwOneWireDevice
    {
        const byte FRAME_WRITE = 0x02, FRAME_READ = 0x03, ALERT_PORT = 0, ALERT_PIN = 2;
        const int STATUS = 0x02, UC_PRESS = 0x06, UC_TEMP = 0x08, INT_ENABLE = 0x0B, C_PRESS = 0x0F, C_TEMP = 0x11,
            MTP_CONTROL = 0xA2, MTP_PROT_ADDR = 0xA4, MTP_PROT_WDATA = 0xA5, MTP_PROT_RDATA = 0xA7, MTP_DATA0 = 0xAF, MTP_ADDR = 0xB1;

        readonly byte[] Registers = new byte[256];
        readonly ushort[] Mtp = new ushort[0x45], Burned = new ushort[0x45];
        readonly Board board;
        DateTime start;
        int pointer;

        public Max40109Chip(Board board)
        {
            this.board = board;
            Burned[0x02] = Burned[0x10] = 0x0001;
            for (int w = 0x38; w <= 0x3B; w++) Burned[w] = 0xFF00;
            Burned[0x44] = 0x004D;
            PowerOn();
        }

        public byte Address => 0x40;
        public ulong Rom => 0x0000000000401240;

        public void Write(byte[] data, bool restart)
        {
            if (data.Length == 0) return;
            pointer = data[0];
            for (int i = 1; i < data.Length; i++) WriteRegister(pointer++, data[i]);
            Update();
        }

        public byte[] Read(int len)
        {
            Update();
            var data = new byte[len];
            for (int i = 0; i < len; i++) data[i] = Registers[pointer++ & 0xFF];
            return data;
        }

        public byte[] Transfer(byte[] tx, int rxLen)
        {
            if (tx != null && tx.Length > 1) Write(tx);
            var rx = new byte[rxLen];
            if (rxLen > 2 && tx?[0] == FRAME_READ) Array.Copy(Read(rxLen - 2), 0, rx, 2, rxLen - 2);
            return rx;
        }

        public void Reset() { }

        // A 1-Wire or SPI frame: the command byte, the register, then the data of a write.
        public void Write(byte[] data)
        {
            pointer = data[1];
            for (int i = 2; i < data.Length && data[0] == FRAME_WRITE; i++) WriteRegister(pointer++, data[i]);
            Update();
        }

        public void WriteMtp(byte[] data, ushort waitTime) => Write(data);

        public void InitSequence(byte aosMsb, byte aosLsb, byte highTime, byte lowTime) => PowerOn();

        void PowerOn()
        {
            Array.Clear(Registers, 0, Registers.Length);
            Registers[INT_ENABLE] = 0x03;
            Registers[INT_ENABLE + 1] = 0xFF;
            Burned.CopyTo(Mtp, 0);
        }

        void WriteRegister(int a, byte value)
        {
            a &= 0xFF;
            if (a == STATUS || a == STATUS + 1 || (a >= UC_PRESS && a < UC_PRESS + 4) || (a >= C_PRESS && a < C_PRESS + 4) || (a >= MTP_PROT_RDATA && a < MTP_PROT_RDATA + 4))
                return;
            Registers[a] = value;
            if (a == MTP_PROT_WDATA + 1 && Registers[MTP_CONTROL] == 0x10 && Registers[MTP_PROT_ADDR] < Mtp.Length)
                Mtp[Registers[MTP_PROT_ADDR]] = Word(MTP_PROT_WDATA);
            if (a == MTP_CONTROL && value == 0x01 && Registers[MTP_ADDR] < Mtp.Length)
            {
                Mtp[Registers[MTP_ADDR]] = Burned[Registers[MTP_ADDR]] = Word(MTP_DATA0);
                Registers[MTP_CONTROL] = 0;
            }
        }

        ushort Word(int a) => (ushort)(Registers[a] << 8 | Registers[a + 1]);

        void SetWord(int a, int value)
        {
            Registers[a] = (byte)(value >> 8);
            Registers[a + 1] = (byte)value;
        }

        // From the first access on, pressure swings +-20000 counts over 20 s, temperature 6000 +- 1000
        // over 60 s; the calibrated results are scaled copies. Status: input over/under range beyond
        // +-0x4000, both results always ready. ALERT is low while an enabled input fault is set.
        void Update()
        {
            if (start == default(DateTime)) start = DateTime.Now;
            double t = (DateTime.Now - start).TotalSeconds;
            int press = (int)(20000 * Math.Sin(2 * Math.PI * t / 20)), temp = (int)(6000 + 1000 * Math.Sin(2 * Math.PI * t / 60));
            SetWord(UC_PRESS, press);
            SetWord(UC_TEMP, temp);
            SetWord(C_PRESS, press * 3 / 4);
            SetWord(C_TEMP, temp / 4);
            SetWord(STATUS, 0x300 | (press > 0x4000 ? 1 : 0) | (press < -0x4000 ? 2 : 0));
            int word = Registers[MTP_PROT_ADDR];
            SetWord(MTP_PROT_RDATA, Registers[MTP_CONTROL] == 0x10 && word < Mtp.Length ? Mtp[word] : 0);
            board.SetPin(ALERT_PORT, ALERT_PIN, (Word(STATUS) & Word(INT_ENABLE) & 0xFF) == 0);
        }
    }
}
