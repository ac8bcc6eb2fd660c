/*
 * Builds an eight-byte read request framed by Protocol.EOT and Protocol.ENQ. It carries the same
 * two command strings as GetLastMeasuredValue, passed here through Protocol.HexCharToByte instead
 * of Byte.Parse.
 */
using IR6500Com;
using System.Text;

namespace IR6500Com.Messages
{
    class ReadPV : AbstractAL808Request
    {

        public ReadPV(string address) : base(address) { }

        public override DataPacket getDataToSend()
        {
            byte addrh = Encoding.ASCII.GetBytes(address)[0];
            byte addrl = Encoding.ASCII.GetBytes(address)[1];

            return new DataPacket(new byte[] {
                Protocol.EOT,  addrh, addrh, addrl, addrl, Protocol.HexCharToByte("50"), Protocol.HexCharToByte("56"),Protocol.ENQ
            });
        }
    }
}
