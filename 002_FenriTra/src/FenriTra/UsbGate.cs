/*
 * Links the program to a USB serial bridge and exchanges framed packets with it on two worker
 * threads. Callers hand packets to Send: asynchronous ones go straight onto sendQueue, while
 * synchronous ones get a fresh id, a per-request queue in packetListeners and a bounded wait. The
 * tx thread drains sendQueue and writes each packet with a length prefix. The rx thread parses
 * incoming frames and routes each one either to the waiting request's queue by id or to
 * onPacketReceived. The constructor opens the port, starts both threads and needs a version reply,
 * and close stops the threads before closing the port.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Win32;
using System.IO;

namespace FenriTra
{
    public class UsbGate
    {
        public enum CommType
        {
            I2C = 0,
            SPI = 1,
            OWM = 2,
        }

        private SerialPort device;
        private Thread txThread;
        private Thread rxThread;

        public delegate void PacketListener(Packet packet);
        public event PacketListener onPacketReceived;

        public delegate void OnDisconnect();
        public event OnDisconnect onDisconnect;

        /// <summary>
        /// Finds COM port names for a USB vendor/product pair by walking
        /// HKLM\SYSTEM\CurrentControlSet\Enum. It goes through each enumerator key, then device
        /// keys whose names start with VID_&lt;vid&gt;?PID_&lt;pid&gt; (the regex dot accepts any
        /// separator, case-insensitively), then the PortName value under each instance's Device
        /// Parameters.
        /// </summary>
        static List<string> GetPortByVPid(string vendorId, string productId)
        {
            Regex usbDevice = new Regex(@"^VID_" + vendorId + @".PID_" + productId, RegexOptions.IgnoreCase);
            List<string> comPorts = new List<string>();

            RegistryKey USB = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum");
            string[] USBValues = USB.GetSubKeyNames();

            foreach (string USBVal in USBValues)
            {
                RegistryKey USBKey = USB.OpenSubKey(USBVal);
                string[] USBKeys = USBKey.GetSubKeyNames();

                foreach (string key in USBKeys)
                {
                    if (usbDevice.Match(key).Success)
                    {
                        RegistryKey subKey = USBKey.OpenSubKey(key);
                        string[] subkeys = subKey.GetSubKeyNames();
                        foreach (string id in subkeys)
                        {
                            RegistryKey hkm = subKey.OpenSubKey(id).OpenSubKey("Device Parameters");
                            if (hkm != null)
                                comPorts.Add((string)hkm.GetValue("PortName"));
                        }
                    }
                }
            }

            return comPorts;
        }

        /// <summary>
        /// Returns only bridge ports that are both recorded in the registry and currently present,
        /// in registry order; the registry can still list ports for devices that are not plugged
        /// in, hence the cross-check. An empty array means none is attached. Only an exception,
        /// such as a failed registry read, falls back to every present port.
        /// </summary>
        public static string[] getPortNames()
        {
            string[] allPorts;
            try
            {
                allPorts = SerialPort.GetPortNames();
                var specials = GetPortByVPid("0B6A", "003C");
                List<string> selected = new List<string>();
                foreach (var term in specials)
                {
                    foreach (var p in allPorts)
                    {
                        if (term == p)
                        {
                            selected.Add(term);
                            break;
                        }
                    }
                }
                return selected.ToArray();
            }
            catch (Exception ex)
            {
                allPorts = SerialPort.GetPortNames();
            }
            return allPorts;
        }

        public string expectedFWVersion = "1.0.0";

        public UsbGate(string portName)
        {
            // Comm Setup
            device = new SerialPort(portName);
            device.Parity = Parity.None;
            device.BaudRate = 9600;
            device.Handshake = Handshake.None;
            device.StopBits = StopBits.One;
            device.WriteBufferSize = 128000;
            // rxHandler treats BytesToRead reaching this size as an overflow and dumps the pending
            // data instead of parsing it.
            device.ReadBufferSize = 128000;
            device.DtrEnable = true;
            device.RtsEnable = false;
            // With int.MaxValue, a blocked read or write does not time out, so the worker threads
            // are stopped by close rather than by timeouts.
            device.WriteTimeout = int.MaxValue;
            device.ReadTimeout = int.MaxValue;

            device.Open();
            device.DataReceived += new SerialDataReceivedEventHandler(dataReceived);

            // Start Threaded Wait
            txThread = new Thread(new ThreadStart(txHandler));
            // Both threads start before the version query below, because that synchronous call
            // needs the tx thread to write the request and the rx thread to deliver the reply.
            txThread.Start();

            // Start Threaded Wait
            rxThread = new Thread(new ThreadStart(rxHandler));
            // These are foreground threads with endless loops, so the process keeps running until
            // close aborts them.
            rxThread.Start();

            // Print FW Version of Bridge
            string verStr;
            try
            {
                // A timed-out request yields a null packet, and reading its payload then throws,
                // which is what lands in the catch. Only the text before the first '-' is kept, so
                // "1.0.0-abc" prints 1.0.0.
                verStr = GetFWVersionSync().Split('-')[0];
            }
            catch
            {
                // No answer: the threads and the port are released before the error goes on.
                close();
                throw;
            }
            Console.WriteLine("Connected to FW version: {0}", verStr);
        }

        /// <summary>
        /// Blocks for up to the sendAndReceive wait and turns each payload byte into one char.
        /// </summary>
        public string GetFWVersionSync()
        {
            Packet pkt = Send(new Packet(
                new CommandSet(1,
                    Command.GetVersion()
                )));
            return new string(Array.ConvertAll(pkt.payload, b=>(char)b));
        }

        private bool FWVersionSupported(string fwVersion)
        {
            string[] verParsed = fwVersion.Split('.');
            string[] expectedVerParsed = expectedFWVersion.Split('.');
            for (int i = 0; i < 3; i++)
            {
                if (int.Parse(verParsed[i]) < int.Parse(expectedVerParsed[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private void dataReceived(object sender, SerialDataReceivedEventArgs e)
        {
        }

        /// <summary>
        /// Both threads are created together in the constructor, so a set rxThread implies a set
        /// txThread. Aborting and joining both before closing the port keeps either thread from
        /// touching a closed port.
        /// </summary>
        public void close()
        {
            if (rxThread != null)
            {
                // Kill
                rxThread.Abort();
                txThread.Abort();
                txThread.Join();
                rxThread.Join();
            }

            if (device != null)
            {
                // Discconect
                device.Close();
            }
        }

        /// <summary>
        /// With async true, the packet is only queued and null comes back at once. Its reply
        /// carries an id no request is waiting on, so it arrives through onPacketReceived.
        /// Otherwise the call blocks and returns the reply, or null on timeout.
        /// </summary>
        public Packet Send(Packet packet, bool async = false)
        {
            if(async == true)
            {
                sendPacket(packet);
                return null;
            }
            else
            {
                return sendAndReceive(packet);
            }
        }

        /// <summary>
        /// Wraps the single command in a packet with one command set, through the Packet(params
        /// Command[]) constructor.
        /// </summary>
        public Packet Send(Command command, bool async = false)
        {
            return Send(new Packet(command), async);
        }

        /// <summary>
        /// Filled by callers of Send on any thread and drained only by txHandler, so writes to the
        /// port come from one thread.
        /// </summary>
        ConcurrentQueue<Packet> sendQueue = new ConcurrentQueue<Packet>();
        ConcurrentQueue<Packet> receiveQueue = new ConcurrentQueue<Packet>();
        /// <summary>
        /// Maps each in-flight synchronous request id to the queue its reply is delivered into. An
        /// entry lives only for the duration of sendAndReceive.
        /// </summary>
        public ConcurrentDictionary<int, ConcurrentQueue<Packet>> packetListeners = new ConcurrentDictionary<int, ConcurrentQueue<Packet>>();
        

        private void sendPacket(Packet packet)
        {
            sendQueue.Enqueue(packet);
        }

        /// <summary>
        /// Runs on the rx thread. Replies whose id has a waiting request go to that request's
        /// queue. Everything else, including replies to async sends and late replies, raises
        /// onPacketReceived on this thread, so a slow handler holds up parsing of later frames.
        /// </summary>
        private void OnPacketReceived(Packet packet)
        {
            ConcurrentQueue<Packet> queue = null;
            if (packetListeners.TryGetValue(packet.id, out queue)==true)
            {
                queue.Enqueue(packet);
            }
            else
            {
                onPacketReceived?.Invoke(packet);
            }
        }

        // Could Return Null if timeOut
        private Packet sendAndReceive(Packet packet, int timeOut=150)
        {
            // The request is re-tagged with a negative id from Packet.nextUID, a range
            // constructor-issued ids never reach, so the reply is matched without clashing with
            // async traffic. The listener queue is registered before the packet is queued, so an
            // early reply cannot miss it.
            ConcurrentQueue<Packet> queue = new ConcurrentQueue<Packet>();
            int oldId = packet.id;
            int newId = Packet.nextUID();
            // TryAdd fails only if the id is already registered; the request is then not sent and
            // null is returned.
            if(packetListeners.TryAdd(newId, queue) == false)
            {
                return null;
            }
            packet.id = newId;
            sendPacket(packet);
            Packet receiveP = null;
            // timeOut counts 1 ms sleeps, not elapsed time. With the default 150, the loop gives
            // up after 151 failed polls, and each Thread.Sleep(1) can last longer than 1 ms.
            while (queue.TryDequeue(out receiveP) == false)
            {
                Thread.Sleep(1);
                if (timeOut-- <= 0)
                {
                    Console.WriteLine("Packet Receive Timed-out");
                    break;
                }
            }
            // Removing the listener after the wait sends a reply that arrives later to
            // onPacketReceived instead of an abandoned queue.
            packetListeners.TryRemove(newId, out queue);
            if(receiveP != null)
            {
                // The reply gets back the caller's original id, while the request packet keeps the
                // nextUID value.
                receiveP.id = oldId;
            }
            return receiveP;
        }

        /// <summary>
        /// Frames a packet as a 2-byte little-endian body length, the body from asByteArray, then
        /// two zero bytes. For example, a 20-byte body gives 24 bytes sent, starting 0x14 0x00 and
        /// ending 0x00 0x00. Only the low 16 bits of the length are sent.
        /// </summary>
        private void writePacketIntoDevice(Packet packet)
        {
            var data = packet.asByteArray();
            int packetLength = data.Length;

            byte[] toSend = new byte[packetLength + 4];
            toSend[0] = (byte)((packetLength >> 0) & 0xFF);
            toSend[1] = (byte)((packetLength >> 8) & 0xFF);

            Array.Copy(data, 0, toSend, 2, packetLength);

            toSend[toSend.Length - 1 - 1] = 0;
            toSend[toSend.Length - 1 - 0] = 0;

            device.Write(toSend, 0, toSend.Length);
            device.BaseStream.Flush();
        }

        /// <summary>
        /// Polls every 1 ms and writes every queued packet while the port is open. A packet is
        /// dequeued before it is written, so if the write throws, that packet is dropped after the
        /// console message and the loop carries on. Only close ends this loop.
        /// </summary>
        private void txHandler()
        {
            while (true)
            {
                try {
                    if (device?.IsOpen == true)
                    {
                        Packet sendPacket = null;
                        while (sendQueue.TryDequeue(out sendPacket))
                        {
                            writePacketIntoDevice(sendPacket);
                        }
                    }
                } catch (Exception ex)
                {
                    Console.WriteLine("UsbTX Error.");
                }
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Running index printed beside each dumped byte. It is never reset, so numbering continues
        /// across dumps even though each dump recreates the file.
        /// </summary>
        int data_log_idx = 0;
        int[] data_log = new int[2048];

        /// <summary>
        /// Parses frames laid out as a 2-byte little-endian length, a 4-byte id, a 4-byte
        /// errorCode, length - 8 payload bytes and a 4-byte trailer, so the length counts id,
        /// errorCode and payload. Each field is read only after enough bytes are buffered, polling
        /// at 1 ms. Any exception, including one caused by close, ends the loop; onDisconnect then
        /// fires and the thread finishes.
        /// </summary>
        private void rxHandler()
        {
            try
            {
                while (true)
                {
                    if (device?.IsOpen == true)
                    {
                        while (device.BytesToRead < 2)
                        {
                            Thread.Sleep(1);
                        }
                        int packetLength = device.ReadByte() | device.ReadByte() << 8;
                        // A zero length cannot start a frame, so everything pending is printed as
                        // hex and discarded, and the loop looks for a fresh length prefix.
                        if (packetLength == 0)
                        {
                            Console.WriteLine("PacketLen = 0");
                            while(device.BytesToRead > 0)
                            {
                                Console.Write($"0x{device.ReadByte():X2} ");

                            }
                            continue;
                        }

                        // The length must be at least 8: a smaller value makes the array size
                        // negative, and the resulting exception ends this thread through the
                        // disconnect path.
                        Packet receivePacket = new Packet(packetLength - 8);
                        // When the read buffer is full, bytes may have been lost, so everything
                        // pending is written to the log file instead of being parsed, and the loop
                        // starts over.
                        if (device.BytesToRead >= device.ReadBufferSize)
                        {
                            //Save data to file:
                            TextWriter tw = File.CreateText(Path.Combine(Directory.GetCurrentDirectory(), "MAX40109DataLog.txt"));
                            // File.CreateText replaces the file each time, so only the latest dump
                            // is kept. The two length bytes already consumed are logged first, so
                            // the dump starts where the frame did.
                            tw.WriteLine("Max40109 Data Log");
                            tw.WriteLine(DateTime.Now.ToLongDateString() + " - " + DateTime.Now.ToLongTimeString());
                            tw.WriteLine("data[" + data_log_idx++.ToString() + "] = 0x" + ((packetLength>>0) & 0xFF).ToString("X2"));
                            tw.WriteLine("data[" + data_log_idx++.ToString() + "] = 0x" + ((packetLength>>8) & 0xFF).ToString("X2"));
                            while (device.BytesToRead != 0)
                            {
                                tw.WriteLine("data[" + data_log_idx++.ToString() + "] = 0x" + device.ReadByte().ToString("X2"));    
                            }
                            tw.Flush();
                            tw.Close();

                            continue;
                        }

                        while (device.BytesToRead < 4)
                        {
                            Thread.Sleep(1);
                        }
                        // Bytes combine low byte first, so 01 00 00 10 gives 0x10000001.
                        receivePacket.id = device.ReadByte() | device.ReadByte() << 8 | device.ReadByte() << 16 | device.ReadByte() << 24;
                        while (device.BytesToRead < 4)
                        {
                            Thread.Sleep(1);
                        }
                        receivePacket.errorCode = device.ReadByte() | device.ReadByte() << 8 | device.ReadByte() << 16 | device.ReadByte() << 24;

                        int wait_byte_len = (packetLength - 8);
                        while (wait_byte_len > 0)
                        {
                            // The payload is copied in chunks of at most 512 bytes, each placed
                            // after the bytes already filled and each waiting until fully
                            // buffered. For example, length 1032 gives a 1024-byte payload, read
                            // as 512 bytes at offset 0 and 512 at offset 512.
                            int read_len = (wait_byte_len > 512) ? 512 : wait_byte_len;
                            while (device.BytesToRead < read_len)
                            {
                                Thread.Sleep(1);
                            }
                            device.Read(receivePacket.payload, (packetLength-8) - wait_byte_len, read_len);
                            wait_byte_len = wait_byte_len - read_len;
                        }

                        while (device.BytesToRead < 4)
                        {
                            Thread.Sleep(1);
                        }
                        // The 4-byte little-endian trailer must equal the packet's crc() result. A
                        // mismatching packet is dropped with only a console message, and its
                        // waiting request, if any, times out.
                        if ((device.ReadByte() | device.ReadByte() << 8 | device.ReadByte() << 16 | device.ReadByte() << 24) == receivePacket.crc())
                        {
                            OnPacketReceived(receivePacket);
                        }
                        else
                        {
                            Console.WriteLine("Packet CRC Mismatch");
                        }
                    }
                    // Also paces the polling while the port is not open.
                    Thread.Sleep(1);
                }
            } catch (Exception ex)
            {
                Console.WriteLine("rxHandlerException");
            }
            // Reached only after the loop exits by exception, since the loop itself never breaks.
            if (onDisconnect != null)
                onDisconnect();
            Console.WriteLine("RxThread Terminated");
        }

        /// <summary>
        /// Each wrapper below builds a packet with one command set holding one command and passes
        /// it to Send. async chooses between queue-only, which returns null, and a blocking wait
        /// for the reply.
        /// </summary>
        public Packet I2CWrite(byte moduleNo, byte slaveAddr, byte[] data,
            byte restart = 0, bool async = false)
        {
            return Send(new Packet(new CommandSet(1,
                Command.I2CWrite(moduleNo, slaveAddr, data, restart))), async);
        }

        public Packet I2CConfig(byte moduleNo, int freq, bool async = false)
        {
            return Send(new Packet(new CommandSet(1,
                Command.I2CConfig(moduleNo, freq))), async);
        }
        public Packet I2CRead(byte moduleNo, byte slaveAddr, ushort len,
            byte restart = 0, bool async = false)
        {
            return Send(new Packet(new CommandSet(1,
                Command.I2CRead(moduleNo, slaveAddr, len, restart))), async);
        }

        public Packet OWMInit(byte port, byte pin, bool async =false)
        {
            return Send(new Packet(new CommandSet(1,
                Command.OWMInit(port,pin))), async);
        }

        public Packet OWMMatchROM(ulong romcode, bool async = false)
        {
            return Send(new Packet(new CommandSet(1,
                Command.OWMMatchROM(romcode))), async);
        }

        /// <summary>
        /// Accepts the ROM code as a byte array instead of a ulong, passing it to the matching
        /// Command.OWMMatchROM overload.
        /// </summary>
        public Packet OWMMatchROM(byte[] romcode, bool async = false)
        {
            return Send(new Packet(new CommandSet(1,
                Command.OWMMatchROM(romcode))), async);
        }

        public Packet OWMSkipROM( bool async = false)
        {
            return Send(new Packet(new CommandSet(1,
                Command.OWMSkipROM())), async);
        }

        public Packet OWMReadROM(bool async = false)
        {
            return Send(new Packet(new CommandSet(1,
                Command.OWMReadROM())), async);
        }

        /// <summary>
        /// expectedRomCodeNum defaults to 2 and goes to Command.OWMSearchROM unchanged.
        /// </summary>
        public Packet OWMSearchROM(byte expectedRomCodeNum=2, bool async = false)
        {
            return Send(new Packet(new CommandSet(1,
                Command.OWMSearchROM(expectedRomCodeNum))), async);
        }

        public Packet OWMRead(ushort len, bool async = false)
        {
            return Send(new Packet(new CommandSet(1,
                Command.OWMRead(len))), async);
        }
        public Packet OWMWrite(byte[] data, bool async = false)
        {
            return Send(new Packet(new CommandSet(1,
                Command.OWMWrite(data))), async);
        }

        public Packet AttachGPIOInterrupt(byte port, byte pin, GPIO.Edge edge, Packet packet, ushort count = 0, bool async = false)
        {
            return Send(new Packet(new CommandSet(1,
                Command.AttachGPIOInterrupt(port, pin, edge, packet, count))), async);
        }

        public Packet DetachGPIOInterrupt(byte port, byte pin, bool async = false)
        {
            return Send(new Packet(new CommandSet(1,
                Command.DetachGPIOInterrupt(port, pin))), async);
        }

        /// <summary>
        /// pinMask holds one bit per pin, in the form GPIO.PinMask builds.
        /// </summary>
        public Packet GPIOConfig(byte port, uint pinMask,
            GPIO.Dir direction, GPIO.Pad pad, bool async = false)
        {
            return Send(new Packet(new CommandSet(1,
                Command.GPIOConfig(port, pinMask, direction, pad))), async);
        }

        public Packet GPIOSetPin(byte port, byte pin, bool async = false)
        {
            return Send(new Packet(new CommandSet(1,
                Command.GPIOSetPin(port, pin))), async);
        }

        public Packet GPIOClearPin(byte port, byte pin, bool async = false)
        {
            return Send(new Packet(new CommandSet(1,
                Command.GPIOClearPin(port, pin))), async);
        }

        public Packet GPIOReadPin(byte port, byte pin, bool async = false)
        {
            return Send(new Packet(new CommandSet(1,
                Command.GPIOReadPin(port, pin))), async);
        }

        public Packet GPIOReadPort(byte port, bool async = false)
        {
            return Send(new Packet(new CommandSet(1,
                Command.GPIOReadPort(port))), async);
        }

        public Packet GPIOWaitUntil(byte port, byte pin, GPIO.Level level, bool async = false)
        {
            return Send(new Packet(new CommandSet(1,
                Command.GPIOWaitUntil(port, pin, level))), async);
        }
    }
}
