/*
 * Builds an eight-byte read request: Protocol.EOT, GetAddrH twice, GetAddrL twice, two fixed
 * command bytes and Protocol.ENQ.
 */
namespace IR6500Com.Messages
{
    class ReadPIDP : AbstractAL808Request
    {
        public ReadPIDP(string address) : base(address) { }

        public override DataPacket getDataToSend()
        {
            return new DataPacket(new byte[] {
                Protocol.EOT,  GetAddrH(), GetAddrH(), GetAddrL(), GetAddrL(), Protocol.HexCharToByte("58"), Protocol.HexCharToByte("50"),Protocol.ENQ
            });
        }
    }
}
