/*
 * Builds the byte frames sent to the device. Each frame starts with a module number and a command
 * number taken from the private constants below, followed by that command's parameters. Static
 * factory methods build one frame per operation. They use the Append overloads to add multi-byte
 * values low byte first and to add raw payloads after a length field. The finished bytes are read
 * back with getBytes, and CommandSet concatenates several frames behind its own header.
 */
using System;
using System.Linq;

namespace FenriTra
{
    public class Command
    {
        static public byte OWM_INIT = 0x05;

        /// <summary>
        /// Module numbers select a block on the device, and command numbers only have meaning
        /// within their module. That is why the same values recur across groups, for example OWM
        /// and SW_OWM both use 1 to 7 for parallel operations.
        /// </summary>
        static private byte SYS_MODULE_NO = 0;
        static private byte SYS_CMD_GET_VERSION = 1;
        static private byte SYS_CMD_ATTACH_GPIO_INTERRUPT = 2;
        static private byte SYS_CMD_DETACH_GPIO_INTERRUPT = 3;

        static private byte I2C_MODULE_NO = 1;
        static private byte I2C_CMD_CONFIG = 6;
        static private byte I2C_CMD_READ = 5;
        static private byte I2C_CMD_WRITE = 4;

        static private byte OWM_MODULE_NO = 2;
        static private byte OWM_CMD_INIT = 1;
        static private byte OWM_CMD_SKIP_ROM = 2;
        static private byte OWM_CMD_MATCH_ROM = 3;
        static private byte OWM_CMD_READ_ROM = 4;
        static private byte OWM_CMD_WRITE = 5;
        static private byte OWM_CMD_READ = 6;
        static private byte OWM_CMD_SEARCH_ROM = 7;
        static private byte OWM_CMD_WRITE_BY_BIT = 8;
        static private byte OWM_CMD_SKIP_ROM_BY_BITS = 9;
        static private byte OWM_CMD_MATCH_ROM_BY_BITS = 10;
        static private byte OWM_CMD_READ_ROM_BY_BITS = 11;

        static private byte GPIO_MODULE_NO = 3;
        static private byte GPIO_CMD_CONFIG = 1;
        static private byte GPIO_CMD_SET_PIN = 2;
        static private byte GPIO_CMD_CLEAR_PIN = 3;
        static private byte GPIO_CMD_READ_PIN = 4;
        static private byte GPIO_CMD_READ_PORT = 5;
        static private byte GPIO_CMD_WAIT_UNTIL = 6;


        static private byte SPI_MODULE_NO = 0x04;
        static private byte SPI_CMD_CONFIG = 0x01;
        static private byte SPI_CMD_TRANSACTION = 0x02;


        static private byte SW_OWM_MODULE_NO = 0x05;
        static private byte SW_OWM_CMD_INIT = 0x01;
        static private byte SW_OWM_CMD_SKIP_ROM = 0x02;
        static private byte SW_OWM_CMD_MATCH_ROM = 0x03;
        static private byte SW_OWM_CMD_READ_ROM = 0x04;
        static private byte SW_OWM_CMD_WRITE = 0x05;
        static private byte SW_OWM_CMD_READ = 0x06;
        static private byte SW_OWM_CMD_SEARCH_ROM = 0x07;
        static private byte SW_OWM_INIT_SW_MODULE = 0x08;
        static private byte SW_OWM_CMD_POWER_ON_SEQ = 0x09;
        static private byte SW_OWM_CMD_WRITE_MTP_WA = 0x0A;

        /// <summary>
        /// Holds the current frame bytes; Append swaps in a new array rather than growing this one.
        /// </summary>
        private byte[] cmd;

        /// <summary>
        /// The params array is kept as given, not copied, so a caller passing its own array shares
        /// it with this command.
        /// </summary>
        public Command(params byte[] bytes)
        {
            this.cmd = bytes;
        }

        public int len()
        {
            return this.cmd.Length;
        }

        /// <summary>
        /// Returns the internal array itself; an array obtained before a later Append does not see
        /// the bytes appended afterwards.
        /// </summary>
        public byte[] getBytes()
        {
            return this.cmd;
        }

        /// <summary>
        /// Null payloads are ignored, which lets optional data such as the SPI transmit buffer be
        /// appended unconditionally.
        /// </summary>
        public Command Append(byte[] data)
        {
            if (data != null)
            {
                this.cmd = this.cmd.Concat(data).ToArray();
            }
            return this;
        }

        /// <summary>
        /// Each Append builds a new array from the old one plus the new bytes and returns this, so
        /// chained calls lay out the frame left to right.
        /// </summary>
        public Command Append(byte data)
        {
            this.cmd = this.cmd.Concat(new byte[] { data }).ToArray();
            return this;
        }

        /// <summary>
        /// Little-endian: 0x1234 is appended as 0x34 then 0x12.
        /// </summary>
        public Command Append(UInt16 data)
        {
            this.cmd = this.cmd.Concat(new byte[] { (byte)((data >> 0) & 0xff), (byte)((data >> 8) & 0xff) }).ToArray();
            return this;
        }

        /// <summary>
        /// Same low-byte-first order over four bytes, e.g. 0x0A0B0C0D becomes 0D 0C 0B 0A.
        /// </summary>
        public Command Append(UInt32 data)
        {
            this.cmd = this.cmd.Concat(new byte[] {
                (byte)((data >>  0) & 0xFF),
                (byte)((data >>  8) & 0xFF),
                (byte)((data >> 16) & 0xFF),
                (byte)((data >> 24) & 0xFF)
            }).ToArray();
            return this;
        }

        /// <summary>
        /// Eight bytes, least significant first; used for 1-Wire ROM codes given as a UInt64.
        /// </summary>
        public Command Append(UInt64 data)
        {
            this.cmd = this.cmd.Concat(new byte[] {
                (byte)((data >>  0) & 0xFF),
                (byte)((data >>  8) & 0xFF),
                (byte)((data >> 16) & 0xFF),
                (byte)((data >> 24) & 0xFF),

                (byte)((data >> 32) & 0xFF),
                (byte)((data >> 40) & 0xFF),
                (byte)((data >> 48) & 0xFF),
                (byte)((data >> 56) & 0xFF)
            }).ToArray();
            return this;
        }

        #region I2C Commands

        /// <summary>
        /// freq is split by hand into four little-endian bytes, the same layout Append(UInt32)
        /// produces: 400000 (0x00061A80) becomes 80 1A 06 00.
        /// </summary>
        public static Command I2CConfig(byte moduleNo, int freq)
        {
            return new Command(
                I2C_MODULE_NO, I2C_CMD_CONFIG,
                moduleNo,
                (byte)((freq >> 0) & 0xff),
                (byte)((freq >> 8) & 0xff),
                (byte)((freq >> 16) & 0xff),
                (byte)((freq >> 24) & 0xff)
            );
        }

        /// <summary>
        /// Layout is module, command, moduleNo, slave address, restart flag, then the 16-bit read
        /// length low byte first.
        /// </summary>
        public static Command I2CRead(byte moduleNo, byte slaveAddr, UInt16 len, byte restart = 0)
        {

            return new Command(
                I2C_MODULE_NO, I2C_CMD_READ,
                moduleNo, slaveAddr,
                restart,
                (byte)((len >> 0) & 0xff),
                (byte)((len >> 8) & 0xff)
            );
        }

        public static Command I2CWrite(byte moduleNo, byte slaveAddr, byte[] data, byte restart = 0)
        {
            // The length is data.Length cast to 16 bits, so a payload over 65535 bytes gets a
            // wrapped length; a null array throws before any frame is built.
            UInt16 len = (UInt16)data.Length;
            return new Command(
                I2C_MODULE_NO, I2C_CMD_WRITE,
                moduleNo, slaveAddr,
                restart
            ).Append(len).Append(data);
        }

        #endregion

        #region System Commands

        public static Command GetVersion()
        {
            return new Command(
                SYS_MODULE_NO, SYS_CMD_GET_VERSION
            );
        }
        /// <summary>
        /// Embeds a whole packet in the frame: port, pin and edge as single bytes, then count, then
        /// the packet's byte length, then its bytes, with both 16-bit values low byte first.
        /// </summary>
        public static Command AttachGPIOInterrupt(byte port, byte pin, GPIO.Edge edge, Packet packet, UInt16 count = 0)
        {
            byte[] packet_bytes = packet.asByteArray();
            return new Command(
                SYS_MODULE_NO, SYS_CMD_ATTACH_GPIO_INTERRUPT, port, pin, (byte)edge
            ).Append(count).Append((UInt16)packet_bytes.Length).Append(packet_bytes);
        }
        public static Command DetachGPIOInterrupt(byte port, byte pin)
        {
            return new Command(
                SYS_MODULE_NO, SYS_CMD_DETACH_GPIO_INTERRUPT, port, pin
            );
        }

        #endregion

        #region 1-Wire Master Commands


        /// <summary>
        /// Every 1-Wire master frame carries a fixed 0x00 byte right after the command number,
        /// before its own parameters.
        /// </summary>
        public static Command OWMInit(byte port, byte pin)
        {
            return new Command(
                OWM_MODULE_NO, OWM_CMD_INIT,
                0x00,
                port,
                pin
            );
        }

        public static Command OWMSkipROM()
        {
            return new Command(
                OWM_MODULE_NO, OWM_CMD_SKIP_ROM,
                0x00
            );
        }

        public static Command OWMReadROM()
        {
            return new Command(
                OWM_MODULE_NO, OWM_CMD_READ_ROM,
                0x00
            );
        }

        public static Command OWMMatchROM(UInt64 romcode)
        {
            return new Command(
                OWM_MODULE_NO, OWM_CMD_MATCH_ROM,
                0x00
            ).Append(romcode);
        }

        /// <summary>
        /// The array form checks for exactly 8 bytes and appends them in the order given, unlike
        /// the UInt64 overload, which emits the least significant byte first.
        /// </summary>
        public static Command OWMMatchROM(byte[] romcode)
        {
            if (romcode.Length != 8) throw new Exception("Romcode must be 8 bytes long.");
            return new Command(
                OWM_MODULE_NO, OWM_CMD_MATCH_ROM,
                0x00
            ).Append(romcode);
        }

        public static Command OWMSearchROM(byte expectedRomCodeNum = 0x02)
        {
            return new Command(
                OWM_MODULE_NO, OWM_CMD_SEARCH_ROM,
                0x00, expectedRomCodeNum
            );
        }

        public static Command OWMRead(UInt16 length)
        {
            return new Command(
                OWM_MODULE_NO, OWM_CMD_READ,
                0x00
            ).Append(length);
        }

        public static Command OWMWrite(byte[] data)
        {
            UInt16 length = (UInt16)data.Length;
            return new Command(
                OWM_MODULE_NO, OWM_CMD_WRITE,
                0x00
            ).Append(length).Append(data);
        }

        /// <summary>
        /// Single-byte form of the write: the length field is fixed at 1, so the frame ends 01 00
        /// followed by the byte.
        /// </summary>
        public static Command OWMWrite(byte data)
        {
            UInt16 length = 0x0001;
            return new Command(
                OWM_MODULE_NO, OWM_CMD_WRITE,
                0x00
            ).Append(length).Append(data);
        }
        public static Command OWMWriteByBit(byte[] data)
        {
            UInt16 length = (UInt16)data.Length;
            return new Command(
                OWM_MODULE_NO, OWM_CMD_WRITE_BY_BIT,
                0x00
            ).Append(length).Append(data);
        }

        public static Command OWMSkipROMByBit()
        {
            return new Command(
                OWM_MODULE_NO, OWM_CMD_SKIP_ROM_BY_BITS,
                0x00
            );
        }

        public static Command OWMReadROMByBit()
        {
            return new Command(
                OWM_MODULE_NO, OWM_CMD_READ_ROM_BY_BITS,
                0x00
            );
        }

        public static Command OWMMatchROMByBit(UInt64 romcode)
        {
            return new Command(
                OWM_MODULE_NO, OWM_CMD_MATCH_ROM_BY_BITS,
                0x00
            ).Append(romcode);
        }

        #endregion

        #region Software 1-Wire Master Commands

        /// <summary>
        /// Parameters are sent one byte each in declared order; software 1-Wire frames carry no
        /// fixed 0x00 after the command number.
        /// </summary>
        public static Command SWOWMModuleInit(byte tx_port, byte tx_pin, byte rx_port, byte rx_pin, byte speed, byte trec_delay)
        {
            return new Command(
                SW_OWM_MODULE_NO, SW_OWM_INIT_SW_MODULE,
                tx_port,
                tx_pin,
                rx_port,
                rx_pin,
                speed,
                trec_delay
            );
        }

        public static Command SWOWMInit()
        {
            return new Command(
                SW_OWM_MODULE_NO, SW_OWM_CMD_INIT
            );
        }

        public static Command SWOWMSkipROM()
        {
            return new Command(
                SW_OWM_MODULE_NO, SW_OWM_CMD_SKIP_ROM
            );
        }

        public static Command SWOWMWrite(byte[] data)
        {
            UInt16 length = (UInt16)data.Length;
            return new Command(
                SW_OWM_MODULE_NO, SW_OWM_CMD_WRITE
            ).Append(length).Append(data);
        }

        public static Command SWOWMWrite(byte data)
        {
            UInt16 length = 0x0001;
            return new Command(
                SW_OWM_MODULE_NO, SW_OWM_CMD_WRITE
            ).Append(length).Append(data);
        }

        /// <summary>
        /// The field order differs from SWOWMWrite: length, then wait_time, both little-endian,
        /// then the data.
        /// </summary>
        public static Command SWOWMWriteMtpWa(byte[] data, UInt16 wait_time = 100)
        {
            UInt16 length = (UInt16)data.Length;
            return new Command(
                SW_OWM_MODULE_NO, SW_OWM_CMD_WRITE_MTP_WA
            ).Append(length).Append(wait_time).Append(data);
        }
        public static Command SWOWMRead(UInt16 length)
        {
            return new Command(
                SW_OWM_MODULE_NO, SW_OWM_CMD_READ
            ).Append(length);
        }

        /// <summary>
        /// aos is passed as two separate bytes, high byte first, the opposite order to values added
        /// through Append.
        /// </summary>
        public static Command SWOWMInitSeq(byte aos_msb, byte aos_lsb, byte high_time, byte low_time)
        {
            return new Command(
                   SW_OWM_MODULE_NO, SW_OWM_CMD_POWER_ON_SEQ,
                   aos_msb,
                   aos_lsb,
                   high_time,
                   low_time
               );
        }


        #endregion

        #region GPIO Commands

        /// <summary>
        /// pinMask goes out as four little-endian bytes, followed by direction and pad as one byte
        /// each.
        /// </summary>
        public static Command GPIOConfig(byte port, UInt32 pinMask, GPIO.Dir direction, GPIO.Pad pad)
        {
            return new Command(
                GPIO_MODULE_NO, GPIO_CMD_CONFIG, port
            ).Append(pinMask).Append(new byte[] { (byte)direction, (byte)pad });
        }

        public static Command GPIOSetPin(byte port, byte pin)
        {
            return new Command(
                GPIO_MODULE_NO, GPIO_CMD_SET_PIN, port, pin
            );
        }

        public static Command GPIOClearPin(byte port, byte pin)
        {
            return new Command(
                GPIO_MODULE_NO, GPIO_CMD_CLEAR_PIN, port, pin
            );
        }

        public static Command GPIOReadPin(byte port, byte pin)
        {
            return new Command(
                GPIO_MODULE_NO, GPIO_CMD_READ_PIN, port, pin
            );
        }

        public static Command GPIOReadPort(byte port)
        {
            return new Command(
                GPIO_MODULE_NO, GPIO_CMD_READ_PORT, port
            );
        }

        public static Command GPIOWaitUntil(byte port, byte pin, GPIO.Level level)
        {
            return new Command(
                GPIO_MODULE_NO, GPIO_CMD_WAIT_UNTIL, port, pin, (byte)level
            );
        }

        #endregion

        #region SPI Commands


        public static Command SPIConfig(
            byte moduleNo,
            uint freq,
            byte pinMapID = 0,
            bool fourWire = true,
            byte dataLanes = 0x01,
            byte slaveSelectMask = 0x01,
            byte numOfBitsPerChar = 8,
            byte SPIMode = 0
            )
        {

            // wire_settings puts the wire mode in bit 7 (0x80 for four-wire) and ORs in dataLanes;
            // four-wire with one lane gives 0x81, three-wire with one lane gives 0x01.
            byte wire_settings = 0x00;
            if (fourWire)
                wire_settings = 0x80;
            wire_settings |= dataLanes;

            // freq is appended as a UInt32, low byte first, followed by the three one-byte
            // settings.
            return new Command(
                SPI_MODULE_NO, SPI_CMD_CONFIG, moduleNo, pinMapID, wire_settings
            ).Append(freq).Append(slaveSelectMask).Append(numOfBitsPerChar).Append(SPIMode);
        }

        public static Command SPITransaction(
            byte moduleNo,
            byte[] txData = null,
            UInt16 rxLen = 0,
            byte slaves = 0xFF,
            bool SSDeassert = true
            )
        {
            // The length field follows the transmit buffer when there is one, otherwise the
            // receive length; e.g. a txData of 4 bytes with rxLen 0 gives len 4.
            UInt16 len = (UInt16)(txData != null ? txData.Length : rxLen);
            byte options = 0x00;
            // In the options byte, 0x01 requests receive and 0x02 marks transmit data present.
            // Sending 4 bytes with rxLen 4 gives 0x03; a read of 8 with no txData gives 0x01.
            if (rxLen != 0)
            {
                options |= 0x01;
                // A mismatch only prints a warning; the frame is still built with len taken from
                // txData.
                if (len != rxLen)
                {
                    System.Console.WriteLine("WARNING: SPI TX and RX Data Lengths Do Not Match!");
                }
            }
            if (txData != null)
            {
                options |= 0x02;
            }

            // Append(txData) adds nothing when txData is null, so a receive-only frame ends at the
            // length field.
            return new Command(
                SPI_MODULE_NO, SPI_CMD_TRANSACTION, moduleNo, slaves, (byte)(SSDeassert ? 0x01 : 0x00), options
            ).Append(len).Append(txData);
        }
        #endregion
    }
}
