using System.Text;

namespace IR6500Com.Messages;

// Common Instructions for A Address Mode
// - Perform A-Address Mode for communication.
// - BCC indicates the exclusive OR value of all data from STX to ETX.
// - The data character specifies 30H to 39H and 41H to 5AH (0 to 9 and A to Z in ASCII).
// - Div indicates a divided number, the value of which is the remainder of a numeric value divided by 1000.
// - The & character in the frame indicates a value input in place of that character.

internal class SetStepTemperature(string temperature, string step) : AbstractAL808Request("01")
{
    private string temperature = temperature;

    private string step = step;

    /// <summary>
    /// The address is fixed to "01" in the constructor, so this frame always targets that address
    /// whatever the caller uses elsewhere.
    /// </summary>
    public override DataPacket getDataToSend()
    {
        // Three-digit zero padding, so "85" becomes "085"; a value with more than three digits is
        // cut to its first three characters on the wire.
        temperature = temperature.PadLeft(3, '0');

        // This block defines the transmit buffer (`txBuffer`) used for constructing the message to the controller.
        // - The buffer has a size of 13 bytes, accommodating various protocol fields including headers, commands,
        //   data, and the checksum.
        // - The buffer's contents are populated with characters encoded in ASCII and specific control/status codes
        //   defined in the Protocol class.
        // - Key components of the message include:
        //   - The address fields, obtained from `GetAddrH` and `GetAddrL`.
        //   - Protocol control characters (`EOT`, `STX`, `ETX`), ensuring proper data framing.
        //   - Command codes and target slots encoded as hexadecimal strings using the `HexCharToByte` method.
        //   - Temperature values (`Temperature`) converted into ASCII characters to ensure compatibility with the
        //     controller's communication protocol.
        // - Finally, a checksum byte is calculated by XORing all data bytes from `STX` to `ETX`, ensuring proper
        //   message validation.

        byte[] txBuffer = new byte[13];
        // Address bytes come from GetAddrH and GetAddrL on the base class rather than being
        // encoded here as the ramp and Hb setters do.
        txBuffer[0] = Protocol.EOT; // EOT
        txBuffer[1] = GetAddrH(); // Atención addr deberia ser strimg ['0','1']
        txBuffer[2] = GetAddrH(); // Atención addr deberia ser strimg ['0','1']
        txBuffer[3] = GetAddrL();
        txBuffer[4] = GetAddrL();
        txBuffer[5] = Protocol.STX; // STX
        txBuffer[6] = Protocol.HexCharToByte("6c"); // Female command code; To write the temperature setting for the step s
        // Step is sent as one ASCII character taken from the first byte of the string.
        txBuffer[7] = Encoding.ASCII.GetBytes(step)[0]; // Step number can specifies 1 to 6
        txBuffer[8] = Encoding.ASCII.GetBytes(temperature)[0];
        txBuffer[9] = Encoding.ASCII.GetBytes(temperature)[1];
        txBuffer[10] = Encoding.ASCII.GetBytes(temperature)[2];
        txBuffer[11] = Protocol.ETX;
        // XOR of bytes 6 to 11 inclusive; this byte must stay the last one in the frame.
        txBuffer[12] = (byte)(txBuffer[6] ^ txBuffer[7] ^ txBuffer[8] ^ txBuffer[9] ^ txBuffer[10] ^ txBuffer[11]);

        return new DataPacket(txBuffer);
    }
}
