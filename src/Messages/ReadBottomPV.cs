/*
 * Builds an eight-byte read request: Protocol.EOT, each address character twice, two fixed command
 * bytes and Protocol.ENQ. For address "01" the address bytes are 0x30, 0x30, 0x31, 0x31.
 */
using System.Text;

namespace IR6500Com.Messages
{
    class ReadBottomPV : AbstractAL808Request
    {
        public ReadBottomPV(string address) : base(address) { }

        public override DataPacket getDataToSend()
        {
            byte addrh = Encoding.ASCII.GetBytes(address)[0];
            byte addrl = Encoding.ASCII.GetBytes(address)[1];

            return new DataPacket(new byte[] {
                Protocol.EOT,  addrh, addrh, addrl, addrl, Protocol.HexCharToByte("50"), Protocol.HexCharToByte("32"),Protocol.ENQ
            });
        }
    }
}
