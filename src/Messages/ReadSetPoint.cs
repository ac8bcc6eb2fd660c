/*
 * Builds an eight-byte request that names a channel, set once in the constructor, after the fixed
 * command byte.
 */
using System.Text;

namespace IR6500Com.Messages
{
    class ReadSetPoint : AbstractAL808Request
    {
        string channel;

        public ReadSetPoint(string channel, string address) : base(address)
        {
            this.channel = channel;
        }

        public override DataPacket getDataToSend()
        {
            byte addrh = Encoding.ASCII.GetBytes(address)[0];
            byte addrl = Encoding.ASCII.GetBytes(address)[1];

            // The channel is not validated. A longer string sends only its first character, so
            // "12" sends the same byte as "1".
            return new DataPacket(new byte[] {
                Protocol.EOT,  addrh, addrh, addrl, addrl, Protocol.HexCharToByte("6c"), Encoding.ASCII.GetBytes(channel)[0],Protocol.ENQ
            });
        }
    }
}
