using System.Text;

namespace IR6500Com.Messages;

// Common Instructions for A Address Mode
// - Perform A-Address Mode for communication.
// - BCC indicates the exclusive OR value of all data from STX to ETX.
// - The data character specifies 30H to 39H and 41H to 5AH (0 to 9 and A to Z in ASCII).
// - Div indicates a divided number, the value of which is the remainder of a numeric value divided by 1000.
// - The & character in the frame indicates a value input in place of that character.

internal class SetRampValue(string rampValue, string step, string address) : AbstractAL808Request(address)
{
    private string rampValue = rampValue;

    private string step = step;

    /// <summary>
    /// Formats the ramp as a five-character signed field before framing, for example "3" becomes "
    /// 3.00" and "-2" becomes "-2.00".
    /// </summary>
    public override DataPacket getDataToSend()
    {
        string rampValue = this.rampValue;
        // A leading space takes the sign position for positive values; an empty string throws here
        // because index 0 does not exist.
        if (rampValue[0] != '-') {
            rampValue = " " +rampValue;
        }

        // Decimals are appended only when the padded text is shorter than five characters; " 1.5"
        // becomes " 1.500", which still fills five or more characters.
        if (rampValue.Length < 5) {
            if (!rampValue.Contains('.')) {
                rampValue = rampValue +".";
            }
            rampValue = rampValue + "00";
        }

        // This block defines the transmit buffer (`txBuffer`) used for constructing the message to the controller.
        // - The buffer has a size of 15 bytes, accommodating various protocol fields including headers, commands,
        //   data, and the checksum.
        // - The buffer's contents are populated with characters encoded in ASCII and specific control/status codes
        //   defined in the Protocol class.
        // - Key components of the message include:
        //   - The address fields (`_addrH` and `_addrL`), derived from ASCII encoding.
        //   - Protocol control characters (`EOT`, `STX`, `ETX`), ensuring proper data framing.
        //   - Command codes and target slots encoded as hexadecimal strings using the `HexCharToByte` method.
        //   - Ramp values (`rampValue`) converted into ASCII characters to ensure compatibility with the controller's
        //     communication protocol.
        // - Finally, a checksum byte is calculated by XORing all data bytes from `STX` to `ETX`, ensuring proper message validation.

        byte[] txBuffer = new byte[15];
        byte _addrH = System.Text.Encoding.ASCII.GetBytes(address)[0];
        byte _addrL = System.Text.Encoding.ASCII.GetBytes(address)[1];
        txBuffer[0] = Protocol.EOT; // EOT
        txBuffer[1] = _addrH; // Atención addr deberia ser strimg ['0','1']
        txBuffer[2] = _addrH; // Atención addr deberia ser strimg ['0','1']
        txBuffer[3] = _addrL;
        txBuffer[4] = _addrL;
        txBuffer[5] = Protocol.STX; // STX
        txBuffer[6] = Protocol.HexCharToByte("72"); // Female command code; To write the ramp value for the step s
        txBuffer[7] = Encoding.ASCII.GetBytes(step)[0]; // Step number can specifies 1 to 6
        // Only the first five characters are sent, so any text past that is dropped; fewer than
        // five characters throws.
        txBuffer[8] = Encoding.ASCII.GetBytes(rampValue)[0];
        txBuffer[9] = Encoding.ASCII.GetBytes(rampValue)[1];
        txBuffer[10] = Encoding.ASCII.GetBytes(rampValue)[2];
        txBuffer[11] = Encoding.ASCII.GetBytes(rampValue)[3];
        txBuffer[12] = Encoding.ASCII.GetBytes(rampValue)[4];
        txBuffer[13] = Protocol.ETX;
        // The checksum covers indexes 6 through 13, two more bytes than the three-digit setters
        // because of the five-character ramp field.
        txBuffer[14] = (byte)(txBuffer[6] ^ txBuffer[7] ^ txBuffer[8] ^ txBuffer[9] ^ txBuffer[10] ^ txBuffer[11]  ^ txBuffer[12] ^ txBuffer[13]);

        return new DataPacket(txBuffer);
    }
}
