/*
 * Drives a voltage regulator at I2C address 0x1E on bridge peripheral 0 through blocking UsbGate
 * calls. Register 0 holds the control fields (enable bits 1:0, mode bit 2, peak current bit 3,
 * soft-start bits 5:4, discharge bit 6), and register 1 holds the output voltage code. Register 0
 * setters go through setRegField, a read followed by a write, so each costs two round trips and
 * leaves the register unchanged if the read fails. Methods return false when the bridge reports an
 * error or no reply arrives.
 */
using FenriTra;
using System;

namespace OZ98BridgeTest
{
    class MAX77533
    {
        byte addr = 0x1E;
        byte periph = 0;
        byte[] softStartValues = { 1, 2, 4, 8 }; //millisecond
        UsbGate bridge;

        public MAX77533(UsbGate bridge)
        {
            this.bridge = bridge;
        }

        public enum Mode
        {
            SKIP = 0,
            FPWM = 1,
        }

        /// <summary>
        /// The register-index write (restart 1) and the one-byte read travel in one packet, so the
        /// bridge does both in a single round trip and the byte arrives at payload[0]. A null reply
        /// makes pkt?.errorCode null, which is not 0, so a timeout returns false with val 0.
        /// </summary>
        bool readReg(byte index, out byte val)
        {
            Packet pkt = bridge.Send(new Packet(new Command[]
            {
                    Command.I2CWrite(periph, addr, new byte[] { index }, 1),
                    Command.I2CRead(periph, addr, 1, 0)
            }));
            if (pkt?.errorCode == 0)
            {
                val = pkt.payload[0];
                return true;
            }
            val = 0;
            return false;
        }

        bool writeReg(byte index, byte val)
        {
            Packet pkt = bridge?.I2CWrite(periph, addr, new byte[] { index, val });
            if (pkt?.errorCode == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// val must already sit in the mask's bit positions, because it is ORed in without masking.
        /// For example, register 0x36 with mask 0b11 and val 0b01 gives 0x34 | 0x01 = 0x35.
        /// </summary>
        bool setRegField(byte index, byte mask, byte val)
        {
            byte regval = 0;
            if (readReg(index, out regval) == false)
            {
                return false;
            }
            regval &= (byte)~mask;
            regval |= val;
            return writeReg(index, regval);
        }

        bool WriteRegA(byte val)
        {
            return writeReg(0x00, val);
        }

        bool WriteRegB(byte val)
        {
            return writeReg(0x01, val);
        }

        /// <summary>
        /// Clamps to 0.8–5.0 V and converts at 50 mV per step: 3.3 V gives (3.3 - 0.8) / 0.05 = 50,
        /// and 5.0 V gives 84.
        /// </summary>
        public bool setVOUT(float volts)
        {
            volts = Math.Min(5.0f, Math.Max(0.8f, volts));
            byte reg = (byte)Math.Round((volts - 0.8f) / 0.05);
            return setVOUT(reg);
        }

        /// <summary>
        /// Writes the code as given, without the clamp that the float overload applies.
        /// </summary>
        public bool setVOUT(byte reg)
        {
            return WriteRegB(reg);
        }

        public bool getVOUT(out float volts)
        {
            byte reg = 0;
            if (readReg(0x01, out reg))
            {
                // Inverse of setVOUT: code 50 reads back as 50 * 0.05 + 0.8 = 3.3 V.
                volts = (reg * 0.05f) + 0.8f;
                return true;
            }
            volts = 0;
            return false;
        }

        /// <summary>
        /// Bits 1:0 become 01 to enable, and disable writes 10.
        /// </summary>
        public bool enable()
        {
            return setRegField(0x00, 0b11, 0b01);
        }

        public bool disable()
        {
            return setRegField(0x00, 0b11, 0b10);
        }

        public bool setSoftStartMs(byte millisecond)
        {
            // The position in softStartValues is the field code: 4 ms is index 2, written as 2 <<
            // 4 = 0b00100000.
            int idx = Array.IndexOf(softStartValues, millisecond);
            if (idx < 0)
            {
                Console.WriteLine("Soft Start should be one of: 1ms, 2ms, 4ms or 8ms");
                return false;
            }
            return setRegField(0, 0b00110000, (byte)(idx << 4));
        }

        public bool getSoftStartMs(out byte millisecond)
        {
            byte idx = 0;
            if (readReg(0x00, out idx) == false)
            {
                millisecond = 1;
                return false;
            }
            idx = (byte)((idx >> 4) & 0b11);
            // Bits 5:4 give 0–3, which is always a valid index into the four-entry table.
            millisecond = softStartValues[idx];
            return true;
        }

        /// <summary>
        /// Only 500 and 2000 mA are accepted: 2000 sets bit 3 and 500 clears it.
        /// </summary>
        public bool setPeakCurrentLimit(int milliamps)
        {
            switch (milliamps) {
                case 500:
                case 2000:
                    return setRegField(0, 0b1000, (byte)((milliamps==2000 ? 1 : 0) << 3));
                default:
                    Console.WriteLine("Peak Current Limit should be one of: 500mA or 2000mA");
                    return false;
            }
        }

        public bool getPeakCurrentLimit(out int milliamps)
        {
            byte limit = 0;
            if (readReg(0, out limit) == false)
            {
                milliamps = 0;
                return false;
            }
            milliamps = ((limit >> 3) & 0b1) == 1 ? 2000 : 500;
            return true;
        }

        public bool setMode(Mode mode)
        {
            // The enum value goes into bit 2: FPWM sets it and SKIP clears it.
            return setRegField(0, 0b100, (byte)((byte)mode << 2));
        }

        public bool getMode(out Mode mode)
        {
            byte val = 0;
            if (readReg(0, out val) == false)
            {
                mode = Mode.SKIP;
                return false;
            }
            mode = ((val >> 2) & 0b1) == 0b1 ? Mode.FPWM : Mode.SKIP;
            return true;
        }

        /// <summary>
        /// Bit 6 controls discharge, and only that bit is changed.
        /// </summary>
        public bool dischargeEnable()
        {
            return setRegField(0, 0b01000000, 0b01000000);
        }

        public bool dischargeDisable()
        {
            return setRegField(0, 0b01000000, 0b00000000);
        }
    }
}
