using System.Text;

namespace IR6500Com.Messages;

// Common Instructions for A Address Mode
// - Perform A-Address Mode for communication.
// - BCC indicates the exclusive OR value of all data from STX to ETX.
// - The data character specifies 30H to 39H and 41H to 5AH (0 to 9 and A to Z in ASCII).
// - Div indicates a divided number, the value of which is the remainder of a numeric value divided by 1000.
// - The & character in the frame indicates a value input in place of that character.

internal class SwitchToChannel(string channel, string address) : AbstractAL808Request(address)
{
    private string channel = channel;

    /// <summary>
    /// Builds the shortest frame, 11 bytes: a two-byte command followed by one channel character.
    /// </summary>
    public override DataPacket getDataToSend()
    {
        byte[] txBuffer = new byte[11];
        byte _addrH = System.Text.Encoding.ASCII.GetBytes(address)[0];
        byte _addrL = System.Text.Encoding.ASCII.GetBytes(address)[1];
        txBuffer[0] = Protocol.EOT; // EOT
        txBuffer[1] = _addrH; // Atención addr deberia ser strimg ['0','1']
        txBuffer[2] = _addrH; // Atención addr deberia ser strimg ['0','1']
        txBuffer[3] = _addrL;
        txBuffer[4] = _addrL;
        txBuffer[5] = Protocol.STX; // STX
        txBuffer[6] = Protocol.HexCharToByte("63"); //        Temporary switch to channel CH
        txBuffer[7] = Protocol.HexCharToByte("68"); // Female command code; Set channel number
        // Only the first character of channel is sent, so channels from 1 to 9 fit but "10" would
        // send "1".
        txBuffer[8] = Encoding.ASCII.GetBytes(channel)[0]; // Channel number specifies 1 to 9 (only for Multi-Channel type; for single-channel type, 0)
        txBuffer[9] = Protocol.ETX;
        // BCC covers bytes 6 to 9 here because this frame has only four bytes from the command to
        // ETX.
        txBuffer[10] = (byte)(txBuffer[6] ^ txBuffer[7] ^ txBuffer[8] ^ txBuffer[9]);

        return new DataPacket(txBuffer);
    }
}
