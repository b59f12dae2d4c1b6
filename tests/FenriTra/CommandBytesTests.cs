/*
 * Checks, byte for byte, what the FenriTra command builders, command sets and packets produce,
 * with each byte array written as space-separated hex through Hex. Every builder's bytes open with
 * a byte shared by builders of the same family, followed by a command byte. Multi-byte fields are
 * written low byte first. A packet's bytes are checked both on their own and embedded inside a
 * GPIO interrupt command.
 */
using System;
using FenriTra;
using Xunit;

namespace Scientific.Tests.FenriTraTests
{
    // The byte layouts the board decodes: each builder's command bytes, a command set's header and
    // a packet's header.
    public class CommandBytesTests
    {
        /// <summary>
        /// BitConverter writes bytes as "AA-BB"; dropping the dashes gives "AA BB", the form every
        /// expected string here uses.
        /// </summary>
        internal static string Hex(byte[] bytes) => BitConverter.ToString(bytes).Replace("-", " ");

        [Fact]
        public void BuildersPutModuleCommandAndLittleEndianFields()
        {
            Assert.Equal("00 01", Hex(Command.GetVersion().getBytes()));
            // 400000 is 0x00061A80, so the speed appears low byte first as 80 1A 06 00.
            Assert.Equal("01 06 00 80 1A 06 00", Hex(Command.I2CConfig(0, 400000).getBytes()));
            // I2CWrite puts restart before the length, I2CRead too, with no data.
            Assert.Equal("01 04 00 1E 01 02 00 AA BB", Hex(Command.I2CWrite(0, 0x1E, new byte[] { 0xAA, 0xBB }, 1).getBytes()));
            // The length 0x103 is written low byte first as 03 01.
            Assert.Equal("01 05 00 1E 00 03 01", Hex(Command.I2CRead(0, 0x1E, 0x103).getBytes()));
            // The 64-bit ROM value is written low byte first, from 88 down to 11.
            Assert.Equal("02 03 00 88 77 66 55 44 33 22 11", Hex(Command.OWMMatchROM(0x1122334455667788UL).getBytes()));
            // A ROM given as a byte array is checked for length; seven bytes make the builder
            // throw a plain Exception.
            Assert.Throws<Exception>(() => Command.OWMMatchROM(new byte[7]));
            Assert.Equal("05 05 01 00 5A", Hex(Command.SWOWMWrite((byte)0x5A).getBytes()));
            Assert.Equal("05 0A 01 00 64 00 07", Hex(Command.SWOWMWriteMtpWa(new byte[] { 7 }).getBytes()));
            // PinMask(0, 3) sets bits 0 and 3, 1 + 8 = 9, which is written as the 32-bit 09 00 00
            // 00 after the port byte.
            Assert.Equal("03 01 01 09 00 00 00 00 01", Hex(Command.GPIOConfig(1, GPIO.PinMask(0, 3), GPIO.Dir.IN, GPIO.Pad.PULL_UP).getBytes()));
        }

        [Fact]
        public void SpiBuildersPackWiringAndTransferOptions()
        {
            // 1000000 is 0x000F4240, hence 40 42 0F 00; between these two calls only the byte
            // before the speed changes, from 81 to 02, when fourWire and dataLanes change.
            Assert.Equal("04 01 00 00 81 40 42 0F 00 01 08 00", Hex(Command.SPIConfig(0, 1000000).getBytes()));
            Assert.Equal("04 01 00 00 02 40 42 0F 00 01 08 00", Hex(Command.SPIConfig(0, 1000000, fourWire: false, dataLanes: 2).getBytes()));
            // Transmit and receive: options 3, the length is the transmit length.
            Assert.Equal("04 02 00 FF 01 03 02 00 01 02", Hex(Command.SPITransaction(0, new byte[] { 1, 2 }, 2).getBytes()));
            // Receive only: options 1, no data.
            Assert.Equal("04 02 00 01 00 01 04 00", Hex(Command.SPITransaction(0, null, 4, 1, false).getBytes()));
        }

        [Fact]
        public void PacketWritesHeaderThenEachSetWithLengthAndRepeat()
        {
            var packet = new Packet(new CommandSet(1, Command.GetVersion(), Command.SWOWMInit()), new CommandSet(2, Command.GPIOReadPort(3)));
            // The id is written as a 32-bit two's complement value, so -2 becomes FE FF FF FF.
            packet.id = -2;
            // After the 8-byte header, each set has a 16-bit byte count, a 16-bit repeat and its
            // commands: 04 00, 01 00, 00 01 05 01 for the first set and 03 00, 02 00, 03 05 03 for
            // the second.
            Assert.Equal("FE FF FF FF 00 00 00 00 04 00 01 00 00 01 05 01 03 00 02 00 03 05 03",
                Hex(packet.asByteArray()));
        }

        [Fact]
        public void GpioInterruptEmbedsThePacketWithoutFrame()
        {
            var inner = new Packet(Command.GPIOReadPin(0, 5));
            inner.id = 7;
            // The inner packet takes 16 bytes, from its id 07 00 00 00 to the end, and the 10 00
            // just before it is that length; it is laid out as in the packet test above.
            Assert.Equal("00 02 00 05 01 00 00 10 00 07 00 00 00 00 00 00 00 04 00 01 00 03 04 00 05",
                Hex(Command.AttachGPIOInterrupt(0, 5, GPIO.Edge.RISING, inner).getBytes()));
        }
    }
}
