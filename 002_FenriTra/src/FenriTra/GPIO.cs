/*
 * Groups the pin enums used when building GPIO commands for the bridge, and builds 32-bit pin
 * masks.
 */
using System;

namespace FenriTra
{
    public class GPIO
    {
        public enum Dir
        {
            IN = 0,
            OUT = 1,
        };
        
        public enum Pad
        {
            NONE = 0,
            PULL_UP = 1,
            PULL_DOWN = 2,
        };

        public enum Level
        {
            LOW = 0,
            HIGH = 1,
        }

        public enum Edge
        {
            FALLING = 0,
            RISING = 1,
            BOTH = 2,
        }

        /// <summary>
        /// ORs one bit per pin number: PinMask(0, 3) gives 1 | 8 = 9. Pin 31 sets the top bit,
        /// which the cast keeps as 0x80000000.
        /// </summary>
        public static UInt32 PinMask(params int[] pins)
        {
            int mask = 0;
            for (int i=0; i< pins.Length; ++i)
            {
                mask |= (1 << pins[i]);
            }
            return (UInt32)mask;
        }
    }
}
