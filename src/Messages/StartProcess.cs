namespace IR6500Com.Messages;

// Common Instructions for A Address Mode
// - Perform A-Address Mode for communication.
// - BCC indicates the exclusive OR value of all data from STX to ETX.
// - The data character specifies 30H to 39H and 41H to 5AH (0 to 9 and A to Z in ASCII).
// - Div indicates a divided number, the value of which is the remainder of a numeric value divided by 1000.
// - The & character in the frame indicates a value input in place of that character.

internal class StartProcess(string address) : AbstractAL808Request(address)
{
    /// <summary>
    /// Same layout as StopProcess; only the last data digit differs, "1" here and "0" there, and
    /// that digit selects run or stop.
    /// </summary>
    public override DataPacket getDataToSend()
    {
        // Frame is 14 bytes because the command carries five fixed data characters between the
        // command byte and ETX.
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
        txBuffer[11] = Protocol.HexCharToByte("31"); /* 1 */
        txBuffer[12] = Protocol.ETX; // ETX
        // Checksum is the XOR of bytes 6 through 12, ETX included.
        txBuffer[13] = (byte)(txBuffer[6] ^ txBuffer[7] ^ txBuffer[8] ^ txBuffer[9] ^ txBuffer[10] ^ txBuffer[11] ^ txBuffer[12]);

        return new DataPacket(txBuffer);
    }
}
