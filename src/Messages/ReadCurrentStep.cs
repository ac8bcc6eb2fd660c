/*
 * Frames a fixed read command for one device as Protocol.EOT, the address characters as H, H, L,
 * L, two command bytes and Protocol.ENQ. Only the address varies between instances.
 */
using System.Text;

namespace IR6500Com.Messages
{
    class ReadCurrentStep : AbstractAL808Request
    {

        public ReadCurrentStep(string address) : base(address) { }

        public override DataPacket getDataToSend()
        {
            byte addrh = Encoding.ASCII.GetBytes(address)[0];
            byte addrl = Encoding.ASCII.GetBytes(address)[1];

            return new DataPacket(new byte[] {
                Protocol.EOT,  addrh, addrh, addrl, addrl, Protocol.HexCharToByte("53"), Protocol.HexCharToByte("45"),Protocol.ENQ
            });
        }
    }
}
