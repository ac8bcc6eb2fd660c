/*
 * Returns a new eight-byte read request on each call. The request holds the ASCII address bytes,
 * each sent twice, between Protocol.EOT, two fixed command bytes and Protocol.ENQ.
 */
using System.Text;

namespace IR6500Com.Messages
{
    class ReadOutputPower : AbstractAL808Request
    {
        public ReadOutputPower(string address) : base(address) { }

        public override DataPacket getDataToSend()
        {
            byte addrh = Encoding.ASCII.GetBytes(address)[0];
            byte addrl = Encoding.ASCII.GetBytes(address)[1];

            return new DataPacket(new byte[] {
                Protocol.EOT,  addrh, addrh, addrl, addrl, Protocol.HexCharToByte("4F"), Protocol.HexCharToByte("50"),Protocol.ENQ
            });
        }
    }
}
