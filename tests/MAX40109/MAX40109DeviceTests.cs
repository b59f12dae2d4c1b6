/*
 * Drives the MAX40109 device class against a simulated board, with a fresh BoardFixture for each
 * test that is disposed after it. The constructor opens the device over I2C, and its result is
 * left in errNo. The tests then switch selectedInterface to cover every interface, run the MTP
 * write, read and burn path over VDDHV 1-Wire, and stop the board to reach the no-reply path.
 */
using System;
using MAX40109;
using Scientific.Tests.FenriTraTests;
using Xunit;
using RAM = MAX40109.MAX40109_Device.RAM;
using MTP = MAX40109.MAX40109_Device.MTP;

namespace Scientific.Tests.MAX40109Tests
{
    // The device class against the simulated board and its MAX40109 chip, one board per test.
    public class MAX40109DeviceTests : IDisposable
    {
        readonly BoardFixture f = new BoardFixture();
        readonly MAX40109_Device device;

        public MAX40109DeviceTests()
        {
            // The fixture's field initializer has already run, so the bridge exists before the
            // device talks to the board here.
            device = new MAX40109_Device(f.Bridge, MAX40109_Device.INTERFACE.I2C);
        }

        public void Dispose() => f.Dispose();

        [Fact]
        public void ConnectsAndRoundTripsRegistersOverEachInterface()
        {
            Assert.Equal(0, device.errNo);
            // The chip drives ALERT high (no fault) at the first access, which fires the interrupt.
            Assert.True(f.Received.TryTake(out var alert, 2000));
            Assert.Equal(device.gpioReadPacket.id, alert.id);
            // Bit 0 of the interrupt packet's first payload byte is the level checked.
            Assert.Equal(1, alert.payload[0] & 1);
            foreach (MAX40109_Device.INTERFACE iface in Enum.GetValues(typeof(MAX40109_Device.INTERFACE)))
            {
                device.selectedInterface = iface;
                // Each interface writes a different word, 0x8100 plus its enum value, so a value
                // left from the previous pass cannot satisfy the check.
                ushort value = (ushort)(0x8100 + iface);
                Assert.True(device.writeData((byte)RAM.ZERO_PRESS_OVERRIDE, value));
                Assert.True(device.writeData((byte)RAM.CAL_CONFIG_2, (byte)iface));
                Assert.True(device.readData(RAM.ZERO_PRESSURE_OFFSET_RAM_OVERRIDE, out ushort word));
                Assert.True(device.readData(RAM.PGA_PRESSURE_GAIN, out byte gain));
                Assert.True(device.readData(RAM.INTERRUPT_ENABLE, out ushort enable));
                Assert.Equal(new object[] { value, (byte)iface, (ushort)0x3FF }, new object[] { word, gain, enable });
                // The three-byte read starts with the word's high byte 0x81, then its low byte,
                // which equals iface, then 0x00.
                Assert.Equal(new byte[] { 0x81, (byte)iface, 0x00 }, device.readData(RAM.ZERO_PRESS_OVERRIDE, 3));
                Assert.True(device.readAdcData(out ushort[] adc, false, true, false, true));
                Assert.Equal(4, adc.Length);
                // Only the second and fourth ADC slots are requested by the flags, so the other
                // two stay zero.
                Assert.True(adc[1] > 4000 && adc[3] > 1000 && adc[0] == 0 && adc[2] == 0);
            }
            Assert.True(device.SwOwWriteData(RAM.AOS, 0x05));
            Assert.True(device.SwOwReadData(RAM.ANALOG_OUTPUT_STAGE, out byte aos));
            Assert.Equal(5, aos);
        }

        [Fact]
        public void MtpWordsAreWrittenReadAndBurnedAndOnlyBurnedOnesSurvivePowerOn()
        {
            // Over VDDHV 1-Wire the program command goes with the bridge's MTP wait.
            device.selectedInterface = MAX40109_Device.INTERFACE.VDDHV_OW;
            Assert.True(device.MtpRead(MTP.CONFIG_MTP, out ushort config));
            Assert.Equal(0x004D, config);
            Assert.True(device.MtpWrite(MTP.PRESSURE_THRESOLD, 0x1234));
            Assert.True(device.MtpBurn(MTP.DIAG_DATA1, 0xABCD));
            Assert.True(device.MtpRead(MTP.PRESSURE_THRESOLD, out ushort threshold));
            Assert.Equal(0x1234, threshold);
            // Re-running the 1-Wire init sequence acts as a power-on: the threshold that was only
            // written reads back 0, while the burned diag word keeps 0xABCD.
            Assert.True(device.sw_ow_initSequence(0, 1, 25, 25));
            Assert.True(device.MtpRead(MTP.PRESSURE_THRESOLD, out threshold));
            Assert.True(device.MtpRead(MTP.DIAG_DATA1, out ushort diag));
            Assert.Equal(new[] { 0x0000, 0xABCD }, new int[] { threshold, diag });
        }

        [Fact]
        public void NoReplyGivesTimeoutAndFailedAccess()
        {
            // Once the board is stopped nothing answers, so the constructor ends with ERR_TIMEOUT,
            // the typed read returns false and the byte-count read returns null.
            f.Board.Stop();
            var lost = new MAX40109_Device(f.Bridge, MAX40109_Device.INTERFACE.SPI);
            Assert.Equal(MAX40109_Device.ERR_TIMEOUT, lost.errNo);
            Assert.False(lost.readData(RAM.STATUS, out byte status));
            Assert.Null(lost.readData(RAM.STATUS, 2));
        }
    }
}
