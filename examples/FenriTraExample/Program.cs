using FenriTra;
using System;
using System.Threading;

namespace FenriTraExample
{
    /// <summary>
    /// Lists the ports, opens the bridge on the port named by the first argument, then reads the
    /// firmware version, writes and reads back a MAX77533 register over I2C, drives and reads a GPIO
    /// pin and sends one packet asynchronously, printing each reply.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Ports: {0}", string.Join(" ", UsbGate.getPortNames()));
            UsbGate bridge = new UsbGate(args[0]);
            Console.WriteLine("Firmware version: {0}", bridge.GetFWVersionSync());

            Packet pkt = bridge.I2CWrite(0, 0x1E, new byte[] { 0x01, 0x14 });
            Console.WriteLine("I2C write 0x14 to register 0x01: errorCode {0}", pkt.errorCode);
            pkt = bridge.Send(new Packet(
                Command.I2CWrite(0, 0x1E, new byte[] { 0x01 }, 1),
                Command.I2CRead(0, 0x1E, 1)));
            Console.WriteLine("I2C read register 0x01: 0x{0:X2}", pkt.payload[0]);

            pkt = bridge.GPIOConfig(1, GPIO.PinMask(3), GPIO.Dir.OUT, GPIO.Pad.NONE);
            Console.WriteLine("GPIO config port 1 pin 3 as output: errorCode {0}", pkt.errorCode);
            bridge.GPIOSetPin(1, 3);
            Console.WriteLine("GPIO read port 1 pin 3 after set: {0}", bridge.GPIOReadPin(1, 3).payload[0]);

            ManualResetEvent replied = new ManualResetEvent(false);
            bridge.onPacketReceived += p =>
            {
                Console.WriteLine("Async reply id 0x{0:X8}: errorCode {1}, payload {2}", p.id, p.errorCode, BitConverter.ToString(p.payload));
                replied.Set();
            };
            Packet request = new Packet(Command.GPIOReadPort(1));
            bridge.Send(request, true);
            Console.WriteLine("Sent packet 0x{0:X8} asynchronously", request.id);
            replied.WaitOne(1000);
            bridge.close();
        }
    }
}
