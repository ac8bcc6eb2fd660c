/*
 * Encodes the address with Encoding.ASCII and sends each of its two characters twice, between
 * Protocol.EOT and two fixed command bytes. Protocol.ENQ closes the eight-byte request.
 */
using System.Text;

namespace IR6500Com.Messages
{
    class ReadCurrentSetPoint : AbstractAL808Request
    {
        public ReadCurrentSetPoint(string address) : base(address) { }

        public override DataPacket getDataToSend()
        {
            byte addrh = Encoding.ASCII.GetBytes(address)[0];
            byte addrl = Encoding.ASCII.GetBytes(address)[1];

            return new DataPacket(new byte[] {
                Protocol.EOT,  addrh, addrh, addrl, addrl, Protocol.HexCharToByte("53"), Protocol.HexCharToByte("50"),Protocol.ENQ
            });
        }
    }
}
