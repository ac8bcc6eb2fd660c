/*
 * Fills an eight-byte array slot by slot with Protocol.EOT, the doubled address characters, two
 * fixed command bytes and Protocol.ENQ. The result has the same layout as the requests that are
 * built from array literals.
 */
using System.Text;

namespace IR6500Com.Messages
{
    class ReadHoldback : AbstractAL808Request
    {
        public ReadHoldback(string address) : base(address) { }

        public override DataPacket getDataToSend()
        {
            byte[] data = new byte[8];
            byte addrh = Encoding.ASCII.GetBytes(address)[0];
            byte addrl = Encoding.ASCII.GetBytes(address)[1];

            data[0] = Protocol.EOT;
            data[1] = addrh;
            data[2] = addrh;
            data[3] = addrl;
            data[4] = addrl;
            data[5] = Protocol.HexCharToByte("48");
            data[6] = Protocol.HexCharToByte("62");
            data[7] = Protocol.ENQ;

            return new DataPacket(data);
        }
    }
}
