// Stand-in for the MAX77533 buck regulator on the bridge board's I2C bus at 0x1E: register 0x00
// (enable bits 1:0, mode bit 2, current limit bit 3, soft start bits 5:4, discharge bit 6) and
// register 0x01 (VOUT code). A write sets the register pointer, then writes from it on; a read
// returns from the pointer on.
namespace BridgeBoard
{
    public class MAX77533Chip : II2CDevice
    {
        public readonly byte[] Registers = new byte[2];
        int pointer;

        public byte Address => 0x1E;

        public void Write(byte[] data, bool restart)
        {
            if (data.Length == 0) return;
            pointer = data[0];
            for (int i = 1; i < data.Length; i++, pointer++)
                if (pointer < Registers.Length) Registers[pointer] = data[i];
        }

        public byte[] Read(int len)
        {
            var data = new byte[len];
            for (int i = 0; i < len; i++, pointer++)
                data[i] = pointer < Registers.Length ? Registers[pointer] : (byte)0;
            return data;
        }
    }
}
