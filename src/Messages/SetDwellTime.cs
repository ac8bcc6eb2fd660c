using System.Text;

namespace IR6500Com.Messages;

// Common Instructions for A Address Mode
// - Perform A-Address Mode for communication.
// - BCC indicates the exclusive OR value of all data from STX to ETX.
// - The data character specifies 30H to 39H and 41H to 5AH (0 to 9 and A to Z in ASCII).
// - Div indicates a divided number, the value of which is the remainder of a numeric value divided by 1000.
// - The & character in the frame indicates a value input in place of that character.

internal class SetDwellTime(string value, string step, string address) : AbstractAL808Request(address)
{
    private string value = value;

    private string step = step;

    /// <summary>
    /// Pads the dwell to three digits, so "5" is sent as "005"; a value longer than three
    /// characters keeps only its first three characters in the frame.
    /// </summary>
    public override DataPacket getDataToSend()
    {
        value = value.PadLeft(3, '0');

        // Frame is 13 bytes: EOT, the address with each character doubled, STX, command, step,
        // three value digits, ETX and BCC.
        byte[] txBuffer = new byte[13];
        txBuffer[0] = Protocol.EOT; // EOT
        txBuffer[1] = GetAddrH(); // Atención addr deberia ser strimg ['0','1']
        txBuffer[2] = GetAddrH(); // Atención addr deberia ser strimg ['0','1']
        txBuffer[3] = GetAddrL();
        txBuffer[4] = GetAddrL();
        txBuffer[5] = Protocol.STX; // STX
        // Only the first byte of step is sent, so step must be a single character.
        txBuffer[6] = Protocol.HexCharToByte("74"); // Female command code; To write Dwell time for the step s
        txBuffer[7] = Encoding.ASCII.GetBytes(step)[0];
        txBuffer[8] = Encoding.ASCII.GetBytes(value)[0]; // Dwell time(0.1 min unit)！！ 000-999
        txBuffer[9] = Encoding.ASCII.GetBytes(value)[1]; // Dwell time(0.1 min unit)！！ 000-999
        txBuffer[10] = Encoding.ASCII.GetBytes(value)[2]; // Dwell time(0.1 min unit)！！ 000-999
        txBuffer[11] = Protocol.ETX;
        // BCC is the XOR of bytes 6 through 11, the command up to and including ETX; STX itself is
        // not folded in.
        txBuffer[12] = (byte)(txBuffer[6] ^ txBuffer[7] ^ txBuffer[8] ^ txBuffer[9] ^ txBuffer[10] ^ txBuffer[11]);

        return new DataPacket(txBuffer);
    }
}
