using System;
using System.Collections.Generic;
using FenriTra;

namespace MAX40109
{
    /// <summary>
    /// Driver of the MAX40109 through the bridge; every register access is one bridge packet.
    /// I2C writes the register pointer with a repeated start, then reads. SPI, 1-Wire and VDDHV
    /// 1-Wire send the frame {FRAME_WRITE, reg, data...} or {FRAME_READ, reg} and then read (SPI:
    /// the data comes back during dummy bytes after the frame). Registers wider than 8 bits are
    /// sent MSB first, MSB at the register address.
    /// </summary>
    public class MAX40109_Device
    {
        // In interfaceComboBox order.
        public enum INTERFACE { OW = 0, SPI = 1, I2C = 2, VDDHV_OW = 3 }

        // Values are the register addresses; the read-path and write-path names of one register
        // share a value.
        public enum RAM : byte
        {
            CONFIGURATION = 0x00, CAL_CONFIG_1 = 0x00,
            STATUS = 0x02,
            PGA_PRESSURE_GAIN = 0x04, CAL_CONFIG_2 = 0x04,
            CURRENT_SOURCE = 0x05, CAL_CONFIG_3 = 0x05,
            UNCALIBRATED_PRESSURE = 0x06,
            UNCALIBRATED_TEMPERATURE = 0x08,
            ADC_SAMPLE_RATE = 0x0A, CONV_CTRL = 0x0A,
            INTERRUPT_ENABLE = 0x0B, INTR_CFG = 0x0B,
            BRIDGE_DRIVE = 0x0D, DRIVE_CTRL = 0x0D,
            PGA_TEMPERATURE_GAIN = 0x0E, TMP_GAIN = 0x0E,
            CALIBRATED_PRESSURE = 0x0F,
            CALIBRATED_TEMPERATURE = 0x11,
            TEMP_MODE = 0x13, TMP_PRESSURE_MODE = 0x13,
            SENSOR_OFFSET_CAL_CONFIG = 0x14, PRESSURE_MODE = 0x14,
            ANALOG_FILTER_BW = 0x15, TMP_DLPF = 0x15,
            ZERO_PRESSURE_OFFSET_RAM_OVERRIDE = 0x1A, ZERO_PRESS_OVERRIDE = 0x1A,
            ZERO_PRESSURE_OFFSET_SELECT = 0x1C, ZPO_SIGN_OVERRIDE = 0x1C,
            ANALOG_OUTPUT_STAGE = 0x1E, AOS = 0x1E,
            MTP_CONTROL = 0xA2, MTP_PROT_MODE_WDATA = 0xA2,
            MTP_PROT_MODE_ADDR = 0xA4,
            MTP_PROT_WDATA = 0xA5,
            MTP_PROT_RDATA = 0xA7,
            MTP_DATA0 = 0xAF,
            MTP_ADDR = 0xB1,
        }

        // Values are the MTP word addresses.
        public enum MTP : byte
        {
            DIAG_DATA0 = 0x38, DIAG_DATA1 = 0x39, DIAG_DATA2 = 0x3A, DIAG_DATA3 = 0x3B,
            PRESSURE_THRESOLD = 0x3C, CLIPPING_THRESHOLD = 0x3F, DIAGNOSTIC_RANGE = 0x40,
            MISCELLANEOUS = 0x43, CONFIG_MTP = 0x44,
        }

        public const int ERR_TIMEOUT = -1;
        public const byte FRAME_WRITE = 0x02, FRAME_READ = 0x03;
        public const byte ALERT_PORT = 0, ALERT_PIN = 2;
        public const byte MTP_PROT_MODE = 0x10, MTP_PROGRAM = 0x01;

        public delegate void statusLogEventDelegate(string text);
        public event statusLogEventDelegate statusLogEvent;

        // 0 after a good transfer, ERR_TIMEOUT without a reply, else the bridge's error code.
        public int errNo;
        public INTERFACE selectedInterface;
        public byte I2CSlaveAddress = 0x40;
        // Replayed by the bridge on each ALERT edge; its reply carries the pin level in bit 0.
        public Packet gpioReadPacket;
        // Raw register 0x04 value of each pgaPressGainComboBox item.
        public byte[] pgaPressureGainRegisterSettings = { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07 };

        UsbGate bridge;

        public MAX40109_Device(UsbGate bridge, INTERFACE iface)
        {
            this.bridge = bridge;
            selectedInterface = iface;
            gpioReadPacket = new Packet(Command.GPIOReadPin(ALERT_PORT, ALERT_PIN));
            if (send(Command.GPIOConfig(ALERT_PORT, GPIO.PinMask(ALERT_PIN), GPIO.Dir.IN, GPIO.Pad.PULL_UP),
                    Command.AttachGPIOInterrupt(ALERT_PORT, ALERT_PIN, GPIO.Edge.BOTH, gpioReadPacket)) != null)
            {
                readData(RAM.CONFIGURATION, out ushort configuration);
            }
        }

        public void disconnectBridge()
        {
            send(Command.DetachGPIOInterrupt(ALERT_PORT, ALERT_PIN));
            bridge.close();
            statusLogEvent?.Invoke("Bridge closed");
        }

        public bool readData(RAM reg, out byte value)
        {
            return read(selectedInterface, reg, out value);
        }

        public bool readData(RAM reg, out ushort value)
        {
            byte[] rx = readData(reg, 2);
            value = rx == null ? (ushort)0 : (ushort)(rx[0] << 8 | rx[1]);
            return rx != null;
        }

        // Returns the bytes as the chip sends them (MSB first), or null on failure.
        public byte[] readData(RAM reg, int length)
        {
            return access(selectedInterface, (byte)reg, null, length);
        }

        public bool writeData(byte reg, byte value)
        {
            return writeData(reg, new byte[] { value });
        }

        public bool writeData(byte reg, ushort value)
        {
            return writeData(reg, new byte[] { (byte)(value >> 8), (byte)value });
        }

        // The bytes go out in array order from reg upwards.
        public bool writeData(byte reg, byte[] data)
        {
            return access(selectedInterface, reg, data, 0) != null;
        }

        // Always returns four values (ucPress, ucTemp, cPress, cTemp); unticked ones stay 0.
        public bool readAdcData(out ushort[] data, bool ucPress, bool ucTemp, bool cPress, bool cTemp)
        {
            data = new ushort[4];
            bool[] ticked = { ucPress, ucTemp, cPress, cTemp };
            RAM[] regs = { RAM.UNCALIBRATED_PRESSURE, RAM.UNCALIBRATED_TEMPERATURE, RAM.CALIBRATED_PRESSURE, RAM.CALIBRATED_TEMPERATURE };
            for (int i = 0; i < 4; i++)
            {
                if (ticked[i] && !readData(regs[i], out data[i])) return false;
            }
            return true;
        }

        // The three sequences are the ones the form issues on its MTP and coefficient tabs.
        public bool MtpRead(MTP word, out ushort value)
        {
            value = 0;
            return writeData((byte)RAM.MTP_PROT_MODE_WDATA, MTP_PROT_MODE) && writeData((byte)RAM.MTP_PROT_MODE_ADDR, (byte)word)
                && readData(RAM.MTP_PROT_RDATA, out value);
        }

        public bool MtpWrite(MTP word, ushort value)
        {
            return writeData((byte)RAM.MTP_PROT_MODE_WDATA, MTP_PROT_MODE) && writeData((byte)RAM.MTP_PROT_MODE_ADDR, (byte)word)
                && writeData((byte)RAM.MTP_PROT_WDATA, value);
        }

        public bool MtpBurn(MTP word, ushort value)
        {
            bool ok = writeData((byte)RAM.MTP_ADDR, (byte)word) && writeData((byte)RAM.MTP_DATA0, value)
                && writeData((byte)RAM.MTP_CONTROL, MTP_PROGRAM);
            statusLogEvent?.Invoke("MTP 0x" + ((byte)word).ToString("X2") + (ok ? " burned with 0x" + value.ToString("X4") : " burn failed"));
            return ok;
        }

        // Power-on sequence of the VDDHV 1-Wire module (AOS code, high and low times in 100 us).
        public bool sw_ow_initSequence(byte aosMsb, byte aosLsb, byte highTime, byte lowTime)
        {
            bool ok = send(Command.SWOWMInitSeq(aosMsb, aosLsb, highTime, lowTime)) != null;
            statusLogEvent?.Invoke("VDDHV 1-Wire init sequence " + (ok ? "sent" : "failed"));
            return ok;
        }

        public bool SwOwReadData(RAM reg, out byte value)
        {
            return read(INTERFACE.VDDHV_OW, reg, out value);
        }

        public bool SwOwWriteData(RAM reg, byte value)
        {
            return access(INTERFACE.VDDHV_OW, (byte)reg, new byte[] { value }, 0) != null;
        }

        bool read(INTERFACE iface, RAM reg, out byte value)
        {
            byte[] rx = access(iface, (byte)reg, null, 1);
            value = rx == null ? (byte)0 : rx[0];
            return rx != null;
        }

        // Writes data to reg (rxLen 0) or reads rxLen bytes from reg; null on failure.
        byte[] access(INTERFACE iface, byte reg, byte[] data, int rxLen)
        {
            List<byte> frame = new List<byte> { rxLen > 0 ? FRAME_READ : FRAME_WRITE, reg };
            if (data != null) frame.AddRange(data);
            switch (iface)
            {
                case INTERFACE.I2C:
                    if (rxLen == 0) return send(Command.I2CWrite(0, I2CSlaveAddress, frame.GetRange(1, frame.Count - 1).ToArray()));
                    return send(Command.I2CWrite(0, I2CSlaveAddress, new byte[] { reg }, 1), Command.I2CRead(0, I2CSlaveAddress, (ushort)rxLen, 0));
                case INTERFACE.SPI:
                    if (rxLen == 0) return send(Command.SPITransaction(0, frame.ToArray()));
                    frame.AddRange(new byte[rxLen]);
                    byte[] rx = send(Command.SPITransaction(0, frame.ToArray(), (ushort)frame.Count));
                    return rx == null ? null : new List<byte>(rx).GetRange(2, rxLen).ToArray();
                case INTERFACE.OW:
                    if (rxLen == 0) return send(Command.OWMSkipROM(), Command.OWMWrite(frame.ToArray()));
                    return send(Command.OWMSkipROM(), Command.OWMWrite(frame.ToArray()), Command.OWMRead((ushort)rxLen));
                default:
                    // The MTP program command waits on the bridge for the programming time.
                    if (rxLen == 0) return send(Command.SWOWMSkipROM(), reg == (byte)RAM.MTP_CONTROL && data[0] == MTP_PROGRAM
                        ? Command.SWOWMWriteMtpWa(frame.ToArray()) : Command.SWOWMWrite(frame.ToArray()));
                    return send(Command.SWOWMSkipROM(), Command.SWOWMWrite(frame.ToArray()), Command.SWOWMRead((ushort)rxLen));
            }
        }

        // Sends the commands as one packet; returns the reply payload, or null with errNo set.
        byte[] send(params Command[] commands)
        {
            Packet reply = bridge.Send(new Packet(commands));
            errNo = reply == null ? ERR_TIMEOUT : reply.errorCode;
            if (errNo != 0)
            {
                statusLogEvent?.Invoke(reply == null ? "Packet Receive Timed-out" : "Bridge error: " + reply.getErrorMsg());
                return null;
            }
            return reply.payload;
        }
    }
}
