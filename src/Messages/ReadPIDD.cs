/*
 * Builds an eight-byte read request and takes the doubled address bytes from GetAddrH and GetAddrL
 * in the base class.
 */
namespace IR6500Com.Messages
{
    class ReadPIDD : AbstractAL808Request
    {
        public ReadPIDD(string address) : base(address) { }

        public override DataPacket getDataToSend()
        {
            return new DataPacket(new byte[] {
                Protocol.EOT,  GetAddrH(), GetAddrH(), GetAddrL(), GetAddrL(), Protocol.HexCharToByte("54"), Protocol.HexCharToByte("44"),Protocol.ENQ
            });
        }
    }
}
