// Stand-in for the USB bridge board FenriTra talks to: it opens a pseudo-terminal (PortName is its
// slave side), answers every frame of the bridge protocol on it until Stop, and plays the I2C, SPI,
// 1-Wire and GPIO lines for the chips put on it with Add (device interfaces in Devices.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace BridgeBoard
{
    public class Board
    {
        public const string Version = "1.0.0-sim";
        public string PortName;
        // The last request frame as received: length, body and trailer.
        public byte[] LastRequest;

        readonly object sync = new object();
        readonly List<II2CDevice> i2c = new List<II2CDevice>();
        ISpiDevice spi;
        readonly List<IOneWireDevice> owm = new List<IOneWireDevice>();
        readonly List<ISwOneWireDevice> swowm = new List<ISwOneWireDevice>();
        List<IOneWireDevice> owmSelected = new List<IOneWireDevice>();
        readonly uint[] ports = new uint[256];
        // Attached GPIO interrupts by (port << 8 | pin): the edge and the embedded packet body.
        readonly Dictionary<int, Tuple<byte, byte[]>> interrupts = new Dictionary<int, Tuple<byte, byte[]>>();
        int master = -1, slave = -1;
        volatile bool running;
        Thread thread;

        public Board()
        {
            Add(new MAX77533Chip());
            Add(new Max40109Chip(this));
        }

        public void Add(object device)
        {
            lock (sync)
            {
                if (device is II2CDevice d) i2c.Add(d);
                if (device is ISpiDevice s) spi = s;
                if (device is IOneWireDevice o) owm.Add(o);
                if (device is ISwOneWireDevice w) swowm.Add(w);
            }
        }

        public void Start()
        {
            master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                throw new IOException("cannot open a pseudo-terminal");
            PortName = Marshal.PtrToStringAnsi(ptsname(master));
            // Held open so the master side never sees a hang-up while no host has the port open.
            slave = open(PortName, O_RDWR | O_NOCTTY);
            var tio = new byte[256];
            tcgetattr(slave, tio);
            cfmakeraw(tio);
            tcsetattr(slave, 0, tio);
            running = true;
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            running = false;
            thread?.Join();
            close(slave);
            close(master);
            slave = master = -1;
        }

        // A chip or a test drives an input pin; an edge runs the packet attached to that pin.
        public void SetPin(byte port, byte pin, bool high)
        {
            lock (sync)
            {
                uint bit = 1u << pin;
                if (((ports[port] & bit) != 0) == high) return;
                ports[port] ^= bit;
                Monitor.PulseAll(sync);
                if (interrupts.TryGetValue(port << 8 | pin, out var irq) && (irq.Item1 == 2 || irq.Item1 == (high ? 1 : 0)))
                    Reply(irq.Item2);
            }
        }

        void Run()
        {
            var len = new byte[2];
            var trailer = new byte[2];
            while (ReadFull(len))
            {
                var body = new byte[len[0] | len[1] << 8];
                if (!ReadFull(body) || !ReadFull(trailer)) break;
                LastRequest = len.Concat(body).Concat(trailer).ToArray();
                lock (sync) Reply(body);
            }
        }

        // Runs every command set of a packet body and sends the reply frame under the packet's id.
        void Reply(byte[] body)
        {
            var payload = new MemoryStream();
            string error = null;
            for (int s = 8; s + 4 <= body.Length && error == null;)
            {
                int setLen = BitConverter.ToInt16(body, s), repeat = BitConverter.ToInt16(body, s + 2);
                s += 4;
                for (int r = 0; r < repeat && error == null; r++)
                    for (int c = s; c < s + setLen && error == null;)
                        c += Execute(body, c, payload, ref error);
                s += setLen;
            }
            Send(BitConverter.ToInt32(body, 0), error == null ? 0 : 1,
                error == null ? payload.ToArray() : Encoding.ASCII.GetBytes(error));
        }

        // Runs the command at b[c] and returns its length; read-type commands add their bytes to output.
        int Execute(byte[] b, int c, MemoryStream output, ref string error)
        {
            int U16(int at) => b[c + at] | b[c + at + 1] << 8;
            byte[] Data(int at, int n) => b.Skip(c + at).Take(n).ToArray();
            void Out(byte[] bytes) => output.Write(bytes, 0, bytes.Length);
            byte[] Idle(int n) => Enumerable.Repeat((byte)0xFF, n).ToArray();
            List<IOneWireDevice> ResetOwm() { owm.ForEach(d => d.Reset()); return owm.ToList(); }
            switch (b[c] << 8 | b[c + 1])
            {
                case 0x0001: // GetVersion
                    Out(Encoding.ASCII.GetBytes(Version));
                    return 2;
                case 0x0002: // AttachGPIOInterrupt; the count is not interpreted
                    interrupts[b[c + 2] << 8 | b[c + 3]] = Tuple.Create(b[c + 4], Data(9, U16(7)));
                    return 9 + U16(7);
                case 0x0003: // DetachGPIOInterrupt
                    interrupts.Remove(b[c + 2] << 8 | b[c + 3]);
                    return 4;
                case 0x0104: // I2CWrite
                case 0x0105: // I2CRead
                    var chip = i2c.FirstOrDefault(d => d.Address == b[c + 3]);
                    if (chip == null)
                        error = string.Format("I2C address 0x{0:X2} not acknowledged", b[c + 3]);
                    else if (b[c + 1] == 4)
                        chip.Write(Data(7, U16(5)), b[c + 4] != 0);
                    else
                        Out(chip.Read(U16(5)));
                    return b[c + 1] == 4 ? 7 + U16(5) : 7;
                case 0x0106: // I2CConfig
                    return 7;
                case 0x0201: // OWMInit
                    return 5;
                case 0x0202: // OWMSkipROM
                case 0x0209: // OWMSkipROMByBit
                    owmSelected = ResetOwm();
                    return 3;
                case 0x0203: // OWMMatchROM
                case 0x020A: // OWMMatchROMByBit
                    owmSelected = ResetOwm().Where(d => d.Rom == BitConverter.ToUInt64(b, c + 3)).ToList();
                    return 11;
                case 0x0204: // OWMReadROM
                case 0x020B: // OWMReadROMByBit
                    owmSelected = ResetOwm().Take(1).ToList();
                    Out(owmSelected.Count > 0 ? BitConverter.GetBytes(owmSelected[0].Rom) : Idle(8));
                    return 3;
                case 0x0207: // OWMSearchROM: the ROM codes of up to n devices, zero-filled
                    owmSelected = new List<IOneWireDevice>();
                    var found = ResetOwm();
                    for (int i = 0; i < b[c + 3]; i++)
                        Out(i < found.Count ? BitConverter.GetBytes(found[i].Rom) : new byte[8]);
                    return 4;
                case 0x0205: // OWMWrite
                case 0x0208: // OWMWriteByBit
                    owmSelected.ForEach(d => d.Write(Data(5, U16(3))));
                    return 5 + U16(3);
                case 0x0206: // OWMRead
                    Out(owmSelected.Count > 0 ? owmSelected[0].Read(U16(3)) : Idle(U16(3)));
                    return 5;
                case 0x0301: // GPIOConfig
                    return 9;
                case 0x0302: // GPIOSetPin
                case 0x0303: // GPIOClearPin
                    SetPin(b[c + 2], b[c + 3], b[c + 1] == 2);
                    return 4;
                case 0x0304: // GPIOReadPin
                    Out(new[] { (byte)(ports[b[c + 2]] >> b[c + 3] & 1) });
                    return 4;
                case 0x0305: // GPIOReadPort
                    Out(BitConverter.GetBytes(ports[b[c + 2]]));
                    return 3;
                case 0x0306: // GPIOWaitUntil
                    while (running && (ports[b[c + 2]] >> b[c + 3] & 1) != b[c + 4])
                        Monitor.Wait(sync, 100);
                    return 5;
                case 0x0401: // SPIConfig
                    return 12;
                case 0x0402: // SPITransaction: options bit 0 receive, bit 1 transmit data follows
                    int rxLen = (b[c + 5] & 1) != 0 ? U16(6) : 0;
                    byte[] tx = (b[c + 5] & 2) != 0 ? Data(8, U16(6)) : null;
                    Out(spi != null ? spi.Transfer(tx, rxLen) : Idle(rxLen));
                    return tx == null ? 8 : 8 + tx.Length;
                case 0x0501: // SWOWMInit
                    swowm.ForEach(d => d.Reset());
                    return 2;
                case 0x0502: // SWOWMSkipROM
                    return 2;
                case 0x0505: // SWOWMWrite
                    swowm.ForEach(d => d.Write(Data(4, U16(2))));
                    return 4 + U16(2);
                case 0x0506: // SWOWMRead
                    Out(swowm.Count > 0 ? swowm[0].Read(U16(2)) : Idle(U16(2)));
                    return 4;
                case 0x0508: // SWOWMModuleInit
                    return 8;
                case 0x0509: // SWOWMInitSeq
                    swowm.ForEach(d => d.InitSequence(b[c + 2], b[c + 3], b[c + 4], b[c + 5]));
                    return 6;
                case 0x050A: // SWOWMWriteMtpWa
                    swowm.ForEach(d => d.WriteMtp(Data(6, U16(2)), (ushort)U16(4)));
                    return 6 + U16(2);
                default:
                    error = string.Format("unknown command {0},{1}", b[c], b[c + 1]);
                    return 0;
            }
        }

        // Frame: u16 length (8 + payload), id, errorCode, payload, 4 zero bytes.
        void Send(int id, int errorCode, byte[] payload)
        {
            var frame = new byte[14 + payload.Length];
            BitConverter.GetBytes((ushort)(8 + payload.Length)).CopyTo(frame, 0);
            BitConverter.GetBytes(id).CopyTo(frame, 2);
            BitConverter.GetBytes(errorCode).CopyTo(frame, 6);
            payload.CopyTo(frame, 10);
            for (int done = 0, n; done < frame.Length; done += n)
                if ((n = write(master, frame.Skip(done).ToArray(), (IntPtr)(frame.Length - done)).ToInt32()) <= 0) return;
        }

        bool ReadFull(byte[] buf)
        {
            var chunk = new byte[buf.Length];
            for (int got = 0; got < buf.Length;)
            {
                var pfd = new PollFd { fd = master, events = POLLIN };
                if (!running) return false;
                if (poll(ref pfd, 1, 100) <= 0) continue;
                int n = read(master, chunk, (IntPtr)(buf.Length - got)).ToInt32();
                if (n <= 0) return false;
                Array.Copy(chunk, 0, buf, got, n);
                got += n;
            }
            return true;
        }

        const int O_RDWR = 2, O_NOCTTY = 0x100;
        const short POLLIN = 1;
        struct PollFd { public int fd; public short events, revents; }
        [DllImport("libc")] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int close(int fd);
        [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] static extern int tcsetattr(int fd, int action, byte[] termios);
        [DllImport("libc")] static extern int poll(ref PollFd fds, uint nfds, int timeout);
        [DllImport("libc")] static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern IntPtr write(int fd, byte[] buf, IntPtr count);
    }
}
