/*
 * Groups commands into one block and writes it to a stream behind a header holding the total byte
 * length and the repeat count, both Int16.
 */
using System;
using System.IO;

namespace FenriTra
{
    public class CommandSet
    {
        public Command[] commands;
        short repeatCount = 1;


        public CommandSet(Int16 repeatCount = 1, params Command[] commands)
        {
            this.commands = commands;
            this.repeatCount = repeatCount;
        }

        public int length()
        {
            int sum = 0;
            foreach (Command cmd in commands)
                sum += cmd.len();
            return sum;
        }

        public void write(BinaryWriter writer)
        {
            // The cast keeps only 16 bits, so command totals above 32767 bytes are written as a
            // wrapped value.
            Int16 lengthStored = (Int16)this.length();
            writer.Write(lengthStored); // Add length + repeatCount
            writer.Write(repeatCount);
            foreach (var command in commands)
                writer.Write(command.getBytes());
        }
    }
}
