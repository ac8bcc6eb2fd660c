namespace IR6500Com.Messages;

// Common Instructions for A Address Mode
// - Perform A-Address Mode for communication.
// - BCC indicates the exclusive OR value of all data from STX to ETX.
// - The data character specifies 30H to 39H and 41H to 5AH (0 to 9 and A to Z in ASCII).
// - Div indicates a divided number, the value of which is the remainder of a numeric value divided by 1000.
// - The & character in the frame indicates a value input in place of that character.

internal class StopProcess(string address) : AbstractAL808Request(address)
{
    /// <summary>
    /// Same frame as StartProcess except that byte 11 is "0"; keep the two in step when editing
    /// either one.
    /// </summary>
    public override DataPacket getDataToSend()
    {
        byte[] txBuffer = new byte[14];
        byte _addrH = System.Text.Encoding.ASCII.GetBytes(address)[0];
        byte _addrL = System.Text.Encoding.ASCII.GetBytes(address)[1];
        txBuffer[0] = Protocol.EOT; // EOT
        txBuffer[1] = _addrH; // Atención addr deberia ser strimg ['0','1']
        txBuffer[2] = _addrH; // Atención addr deberia ser strimg ['0','1']
        txBuffer[3] = _addrL;
        txBuffer[4] = _addrL;
        txBuffer[5] = Protocol.STX; // STX
        txBuffer[6] = Protocol.HexCharToByte("23");  /* male command code; runing & stopping process */
        txBuffer[7] = Protocol.HexCharToByte("33"); /* 3 */
        txBuffer[8] = Protocol.HexCharToByte("30"); /* 0 */
        txBuffer[9] = Protocol.HexCharToByte("30"); /* 0 */
        txBuffer[10] = Protocol.HexCharToByte("30"); /* 0 */
        txBuffer[11] = Protocol.HexCharToByte("30"); /* 0 */
        txBuffer[12] = Protocol.ETX; // ETX
        // XOR of the command through ETX, bytes 6 to 12.
        txBuffer[13] = (byte)(txBuffer[6] ^ txBuffer[7] ^ txBuffer[8] ^ txBuffer[9] ^ txBuffer[10] ^ txBuffer[11] ^ txBuffer[12]);

        return new DataPacket(txBuffer);
    }
}
