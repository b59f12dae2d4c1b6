// Stand-in for the chips on the bridge board's buses: a simulated chip implements one or more of
// these interfaces and is put on the board with Board.Add(chip), before or after Start.
//   II2CDevice      I2C bus (module 1): Address (7-bit), Write(data, restart), Read(len).
//   ISpiDevice      SPI bus (module 4): Transfer(tx or null, rxLen) returns rxLen bytes.
//   IOneWireDevice  hardware 1-Wire (module 2): Rom, Reset(), Write(data), Read(len); the board does
//                   the ROM commands (skip / match / read / search) itself from Rom.
//   ISwOneWireDevice software 1-Wire (module 5): as IOneWireDevice plus InitSequence and WriteMtp.
// A chip drives a board GPIO input with Board.SetPin(port, pin, high); an edge runs the attached
// GPIO interrupt packets.
namespace BridgeBoard
{
    public interface II2CDevice
    {
        byte Address { get; }
        void Write(byte[] data, bool restart);
        byte[] Read(int len);
    }

    public interface ISpiDevice
    {
        byte[] Transfer(byte[] tx, int rxLen);
    }

    public interface IOneWireDevice
    {
        ulong Rom { get; }
        void Reset();
        void Write(byte[] data);
        byte[] Read(int len);
    }

    public interface ISwOneWireDevice : IOneWireDevice
    {
        void InitSequence(byte aosMsb, byte aosLsb, byte highTime, byte lowTime);
        void WriteMtp(byte[] data, ushort waitTime);
    }
}
