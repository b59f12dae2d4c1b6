/*
 * Runs the UsbGate bridge against a simulated Board opened on the board's port name, and checks
 * the frame on the wire, reply ids, error texts, I2C, SPI, one-wire and GPIO commands,
 * asynchronous replies, pin interrupts and the MAX77533 setters. BoardFixture owns one board and
 * one bridge, which xUnit shares among all tests of a class through IClassFixture, so pins and
 * registers carry over between those tests. Packets raised by onPacketReceived queue in Received,
 * where tests wait for them with a timeout.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using BridgeBoard;
using FenriTra;
using OZ98BridgeTest;
using Xunit;

namespace Scientific.Tests.FenriTraTests
{
    // A simulated board on a pseudo-terminal and a bridge opened on it, for one test class or one test.
    // The classes on a board run one after another: the bridge times out after about 150 ms.
    public class BoardFixture : IDisposable
    {
        public readonly Board Board = new Board();
        public readonly UsbGate Bridge;
        public readonly BlockingCollection<Packet> Received = new BlockingCollection<Packet>();

        public BoardFixture()
        {
            // Start must come before the UsbGate constructor, which already talks to the board and
            // throws against a board that does not answer (see the open test).
            Board.Start();
            Bridge = new UsbGate(Board.PortName);
            // Received.Add as a method group queues every packet the event raises; one left unread
            // would be taken by the next TryTake in the same class.
            Bridge.onPacketReceived += Received.Add;
        }

        public void Dispose()
        {
            Bridge.close();
            Board.Stop();
        }
    }

    [Collection("Bridge board")]
    public class BridgeOpenTests
    {
        [Fact]
        public void OpensReadsTheVersionAndCloses()
        {
            Assert.NotNull(UsbGate.getPortNames());
            var board = new Board();
            board.Start();
            var bridge = new UsbGate(board.PortName);
            Assert.Equal(Board.Version, bridge.GetFWVersionSync());
            bridge.close();
            // Closed: nothing is sent any more, so a synchronous send times out.
            Assert.Null(bridge.Send(Command.GetVersion()));
            board.Stop();

            // A board that no longer answers: the failed version query ends both threads before it throws.
            board = new Board();
            board.Start();
            // Clears the board's private running flag by reflection; if the field is renamed,
            // GetField returns null and SetValue throws here rather than at the assertion below.
            typeof(Board).GetField("running", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(board, false);
            Thread.Sleep(200);
            // Console.SetOut is process-wide; the finally restores the real writer even when
            // Assert.Throws fails.
            TextWriter stdout = Console.Out;
            StringWriter console = new StringWriter();
            Console.SetOut(console);
            // Assert.Throws needs exactly NullReferenceException; a derived or other type fails.
            try { Assert.Throws<NullReferenceException>(() => new UsbGate(board.PortName)); }
            finally { Console.SetOut(stdout); }
            Assert.Contains("rxHandlerException", console.ToString());
            board.Stop();
        }
    }

    [Collection("Bridge board")]
    public class BridgeCommandTests : IClassFixture<BoardFixture>
    {
        readonly BoardFixture f;
        /// <summary>
        /// xUnit makes one BoardFixture for this class and passes it to every test, so tests share
        /// board state and must not rely on running order.
        /// </summary>
        public BridgeCommandTests(BoardFixture f) { this.f = f; }

        /// <summary>
        /// All commands go in one packet sent synchronously; the reply's payload joins the bytes of
        /// every read in order, and a timeout gives null.
        /// </summary>
        Packet Run(params Command[] commands) => f.Bridge.Send(new Packet(commands));

        [Fact]
        public void FrameIsLengthBodyAndZeroTrailerAndTheReplyKeepsTheCallersId()
        {
            var packet = new Packet(Command.GPIOReadPort(7));
            // Kept before Send, which gives packet.id a fresh negative value; the reply must carry
            // this original id.
            int id = packet.id;
            var reply = f.Bridge.Send(packet);
            // The synchronous send gave the request a fresh negative id.
            Assert.True(packet.id < 0);
            // asByteArray() is taken after Send, so the expected frame holds the new id that went
            // on the wire; bytes taken before Send would hold the old one.
            Assert.Equal("0F 00 " + CommandBytesTests.Hex(packet.asByteArray()) + " 00 00", CommandBytesTests.Hex(f.Board.LastRequest));
            Assert.EndsWith("03 00 01 00 03 05 07", CommandBytesTests.Hex(packet.asByteArray()));
            Assert.Equal(id, reply.id);
            Assert.Equal(0, reply.errorCode);
            Assert.Null(reply.getErrorMsg());
            Assert.Equal(4, reply.payload.Length);
        }

        [Fact]
        public void ErrorReplyCarriesCodeAndMessage()
        {
            // Command(9, 9) is unknown to the board; both a nonzero code and the board's exact
            // wording are expected.
            var reply = f.Bridge.Send(new Command(9, 9));
            Assert.NotEqual(0, reply.errorCode);
            Assert.Equal("unknown command 9,9", reply.getErrorMsg());
            Assert.Equal("I2C address 0x7F not acknowledged", f.Bridge.I2CRead(0, 0x7F, 1).getErrorMsg());
        }

        [Fact]
        public void I2CRegisterWriteReadsBackAndReadsConcatenate()
        {
            Assert.Equal(0, f.Bridge.I2CConfig(0, 400000).errorCode);
            // Pointer byte 0, then two data bytes: register 0 gets 0x41 and register 1 gets 0x2A.
            Assert.Equal(0, f.Bridge.I2CWrite(0, 0x1E, new byte[] { 0x00, 0x41, 0x2A }).errorCode);
            // Trace: pointer 1 and read 1 gives 2A; pointer 0 and read 2 gives 41 2A; the reads
            // concatenate into 2A 41 2A.
            var reply = Run(Command.I2CWrite(0, 0x1E, new byte[] { 0x01 }, 1), Command.I2CRead(0, 0x1E, 1),
                Command.I2CWrite(0, 0x1E, new byte[] { 0x00 }, 1), Command.I2CRead(0, 0x1E, 2));
            Assert.Equal(new byte[] { 0x2A, 0x41, 0x2A }, reply.payload);
            // A long reply written in one go parses whole.
            Assert.Equal(200, f.Bridge.I2CRead(0, 0x1E, 200).payload.Length);
        }

        [Fact]
        public void SpiAndOneWireRepliesHoldTheBytesRead()
        {
            // Payload length follows the read count, not the bytes written: 3 and 3 gives 3, no
            // count gives none, null data with 4 gives 4.
            Assert.Equal(3, Run(Command.SPIConfig(0, 1000000), Command.SPITransaction(0, new byte[] { 1, 2, 3 }, 3)).payload.Length);
            Assert.Empty(Run(Command.SPITransaction(0, new byte[] { 1 })).payload);
            Assert.Equal(4, Run(Command.SPITransaction(0, null, 4)).payload.Length);
            Assert.Equal(0, f.Bridge.OWMInit(1, 2).errorCode);
            Assert.Equal(8, f.Bridge.OWMReadROM().payload.Length);
            Assert.Equal(2 + 8 + 16, Run(Command.OWMSkipROM(), Command.OWMRead(2), Command.OWMReadROMByBit(),
                Command.OWMSearchROM(2), Command.OWMMatchROM(0UL)).payload.Length);
            Assert.Equal(3, Run(Command.SWOWMModuleInit(1, 2, 1, 3, 0, 0), Command.SWOWMInitSeq(0, 0, 1, 1),
                Command.SWOWMInit(), Command.SWOWMSkipROM(), Command.SWOWMRead(3)).payload.Length);
        }

        [Fact]
        public void GpioPinsFollowSetAndClear()
        {
            // The port read below expects exactly the pin-3 mask, so any other port-7 pin left
            // high on the shared board would fail it.
            Assert.Equal(0, f.Bridge.GPIOConfig(7, GPIO.PinMask(3), GPIO.Dir.OUT, GPIO.Pad.NONE).errorCode);
            f.Bridge.GPIOSetPin(7, 3);
            Assert.Equal(new byte[] { 1 }, f.Bridge.GPIOReadPin(7, 3).payload);
            Assert.Equal(BitConverter.GetBytes(GPIO.PinMask(3)), f.Bridge.GPIOReadPort(7).payload);
            Assert.NotNull(f.Bridge.GPIOWaitUntil(7, 3, GPIO.Level.HIGH));
            f.Bridge.GPIOClearPin(7, 3);
            Assert.Equal(new byte[] { 0 }, f.Bridge.GPIOReadPin(7, 3).payload);
        }

        [Fact]
        public void AsyncRepliesAndInterruptsArriveThroughTheEvent()
        {
            var packet = new Packet(Command.GetVersion());
            // With true the send returns null at once; the reply arrives through the event with
            // the packet's id and the version as ASCII.
            Assert.Null(f.Bridge.Send(packet, true));
            Assert.True(f.Received.TryTake(out var reply, 2000));
            Assert.Equal(packet.id, reply.id);
            Assert.Equal(Board.Version, Encoding.ASCII.GetString(reply.payload));

            var readPin = new Packet(Command.GPIOReadPin(6, 1));
            // The bridge runs readPin on each rising edge of port 6 pin 1; its reply arrives
            // through the event with readPin's id.
            f.Bridge.AttachGPIOInterrupt(6, 1, GPIO.Edge.RISING, readPin);
            f.Board.SetPin(6, 1, true);
            Assert.True(f.Received.TryTake(out reply, 2000));
            Assert.Equal(readPin.id, reply.id);
            Assert.Equal(new byte[] { 1 }, reply.payload);
            f.Board.SetPin(6, 1, false);
            f.Bridge.DetachGPIOInterrupt(6, 1);
            f.Board.SetPin(6, 1, true);
            // Neither the falling edge nor an edge after detaching sends anything.
            Assert.False(f.Received.TryTake(out reply, 300));
        }
    }

    [Collection("Bridge board")]
    public class MAX77533Tests : IClassFixture<BoardFixture>
    {
        readonly BoardFixture f;
        public MAX77533Tests(BoardFixture f) { this.f = f; }

        byte Reg0() => f.Bridge.Send(new Packet(Command.I2CWrite(0, 0x1E, new byte[] { 0 }, 1), Command.I2CRead(0, 0x1E, 1))).payload[0];

        [Fact]
        public void SettersAreReadBackByTheGetters()
        {
            var vreg = new MAX77533(f.Bridge);
            Assert.True(vreg.setVOUT(1.8f));
            Assert.True(vreg.getVOUT(out float volts));
            // Compared to 3 decimal places, since the float read back need not equal 1.8f bit for
            // bit.
            Assert.Equal(1.8f, volts, 3);
            Assert.True(vreg.enable());
            Assert.True(vreg.setMode(MAX77533.Mode.FPWM));
            Assert.True(vreg.getMode(out var mode));
            Assert.Equal(MAX77533.Mode.FPWM, mode);
            Assert.True(vreg.setSoftStartMs(4));
            Assert.True(vreg.getSoftStartMs(out byte ms));
            Assert.Equal(4, ms);
            Assert.True(vreg.setPeakCurrentLimit(2000));
            Assert.True(vreg.getPeakCurrentLimit(out int limit));
            Assert.Equal(2000, limit);
            Assert.True(vreg.dischargeEnable());
            // Register 0 holds several settings made above; this byte changes if any of those
            // setters writes other bits.
            Assert.Equal(0x6D, Reg0());
            Assert.True(vreg.disable());
            Assert.True(vreg.dischargeDisable());
            Assert.True(vreg.setPeakCurrentLimit(500));
            Assert.True(vreg.getPeakCurrentLimit(out limit));
            Assert.Equal(500, limit);
            Assert.Equal(0x26, Reg0());
            // Values outside the tables are refused.
            Assert.False(vreg.setSoftStartMs(3));
            // 1000 lies between the accepted 500 and 2000 yet is refused: only listed values pass,
            // nothing is rounded.
            Assert.False(vreg.setPeakCurrentLimit(1000));
        }
    }
}
