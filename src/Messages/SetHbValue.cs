using System.Text;
namespace IR6500Com.Messages;

// Common Instructions for A Address Mode
// - Perform A-Address Mode for communication.
// - BCC indicates the exclusive OR value of all data from STX to ETX.
// - The data character specifies 30H to 39H and 41H to 5AH (0 to 9 and A to Z in ASCII).
// - Div indicates a divided number, the value of which is the remainder of a numeric value divided by 1000.
// - The & character in the frame indicates a value input in place of that character.

internal class SetHbValue(string value, string address) : AbstractAL808Request(address)
{
    private string value = value;

    /// <summary>
    /// Builds the write frame for the Hb value, using the same 13-byte layout as the other
    /// three-digit setters.
    /// </summary>
    public override DataPacket getDataToSend()
    {
        value = value.PadLeft(3, '0');

        // The address must have at least two ASCII characters or indexing throws; only the first
        // two are used.
        byte _addrH = System.Text.Encoding.ASCII.GetBytes(address)[0];
        byte _addrL = System.Text.Encoding.ASCII.GetBytes(address)[1];

        byte[] txBuffer = new byte[13];
        txBuffer[0] = Protocol.EOT; // EOT
        txBuffer[1] = _addrH; // Atención addr deberia ser strimg ['0','1']
        txBuffer[2] = _addrH; // Atención addr deberia ser strimg ['0','1']
        txBuffer[3] = _addrL;
        txBuffer[4] = _addrL;
        txBuffer[5] = Protocol.STX; // STX
        txBuffer[6] = Protocol.HexCharToByte("48"); // Female command code; To write the Hb value
        // The second command byte is fixed, unlike the step-based setters where it carries the
        // step number.
        txBuffer[7] = Protocol.HexCharToByte("62");
        txBuffer[8] = Encoding.ASCII.GetBytes(value)[0]; // Hb(input range: 000-999; 1=0.1)
        txBuffer[9] = Encoding.ASCII.GetBytes(value)[1]; // Hb(input range: 000-999; 1=0.1)
        txBuffer[10] = Encoding.ASCII.GetBytes(value)[2]; // Hb(input range: 000-999; 1=0.1)
        txBuffer[11] = Protocol.ETX;
        // Changing any byte from index 6 to 11 requires recomputing this XOR, otherwise the
        // controller receives a mismatched BCC.
        txBuffer[12] = (byte)(txBuffer[6] ^ txBuffer[7] ^ txBuffer[8] ^ txBuffer[9] ^ txBuffer[10] ^ txBuffer[11]);

        return new DataPacket(txBuffer);
    }
}
