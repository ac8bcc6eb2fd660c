/*
 * Builds an eight-byte read request that carries a caller-chosen channel byte after one fixed
 * command byte.
 */
using System.Text;

namespace IR6500Com.Messages
{
    class ReadDwellTime : AbstractAL808Request
    {
        string channel;

        public ReadDwellTime(string channel, string address) : base(address)
        {
            this.channel = channel;
        }

        public override DataPacket getDataToSend()
        {
            byte addrh = Encoding.ASCII.GetBytes(address)[0];
            byte addrl = Encoding.ASCII.GetBytes(address)[1];

            // Only the first character of channel is sent, as its ASCII code, so "1" gives 0x31.
            // An empty channel throws IndexOutOfRangeException.
            return new DataPacket(new byte[] {
                Protocol.EOT,  addrh, addrh, addrl, addrl, Protocol.HexCharToByte("74"), Encoding.ASCII.GetBytes(channel)[0],Protocol.ENQ
            });
        }
    }
}
