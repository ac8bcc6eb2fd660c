/*
 * Builds an eight-byte read request for one channel, which is held from the constructor and placed
 * after one fixed command byte.
 */
using System.Text;

namespace IR6500Com.Messages
{
    class ReadRampSpeed : AbstractAL808Request
    {
        string channel;

        public ReadRampSpeed(string channel, string address) : base(address)
        {
            this.channel = channel;
        }

        public override DataPacket getDataToSend()
        {
            byte addrh = Encoding.ASCII.GetBytes(address)[0];
            byte addrl = Encoding.ASCII.GetBytes(address)[1];

            // Encoding.ASCII.GetBytes(channel)[0] sends only the first character of the channel. A
            // null channel throws ArgumentNullException, and an empty one throws
            // IndexOutOfRangeException.
            return new DataPacket(new byte[] {
                Protocol.EOT,  addrh, addrh, addrl, addrl, Protocol.HexCharToByte("72"), Encoding.ASCII.GetBytes(channel)[0],Protocol.ENQ
            });
        }
    }
}
