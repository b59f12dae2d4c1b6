/*
 * Represents one bridge message: a 32-bit id, a 32-bit error code, and either outgoing command
 * sets or an incoming payload. Ids come from two static counters: the constructors hand out
 * 0x10000001 upward, and nextUID hands out -2 downward for request/reply matching in UsbGate, so
 * the two ranges stay apart.
 */
using System;
using System.IO;
using System.Threading;

namespace FenriTra
{
    public class Packet
    {
        /// <summary>
        /// Interlocked keeps ids unique across threads. The first call returns -2 because uid
        /// starts at -1.
        /// </summary>
        public static int nextUID() { 
            return Interlocked.Decrement(ref uid);
        }

        public int id;
        public int errorCode;
        public byte[] payload;
        CommandSet[] commandSets;

        private static int count = 0;
        private static int uid = -1;

        public Packet(params CommandSet[] commandSet)
        {
            commandSets = commandSet;
            id = 0x10000000 + Interlocked.Increment(ref count);
        }

        public Packet(params Command[] commands):this(new CommandSet(1, commands))
        {
        }

        /// <summary>
        /// Used for received frames: the payload is sized from the length field, and the receiver
        /// fills in id and errorCode afterwards.
        /// </summary>
        public Packet(int payloadLen)
        {
            payload = new byte[payloadLen];
            id = 0x10000000 + Interlocked.Increment(ref count);
        }

        /// <summary>
        /// When errorCode is non-zero, the payload is read as text, one char per byte, so bytes
        /// above 0x7F become Latin-1 code points.
        /// </summary>
        public string getErrorMsg()
        {
            if (errorCode == 0)
            {
                return null;
            }
            return new string(Array.ConvertAll(payload, b => (char)b));
        }

        /// <summary>
        /// BinaryWriter writes id and errorCode little-endian, so byte 0 is the id's low byte. Each
        /// command set then appends its own encoding in array order.
        /// </summary>
        public byte[] asByteArray()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);

            // Packet Header
            writer.Write(id); //0~3
            writer.Write(errorCode); //4~7

            // Command Sets
            foreach (var commandSet in commandSets)
            {
                commandSet.write(writer);
            }
            return ms.ToArray();
        }

        public int crc()
        {
            return 0;
        }
    }
}
