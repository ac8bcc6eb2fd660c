/*
 * Uses the same frame layout as the other PID reads, with its own two command bytes. The address
 * bytes come from GetAddrH and GetAddrL.
 */
namespace IR6500Com.Messages
{
    class ReadPIDI : AbstractAL808Request
    {
        public ReadPIDI(string address) : base(address) { }

        public override DataPacket getDataToSend()
        {
            return new DataPacket(new byte[] {
                Protocol.EOT, GetAddrH(), GetAddrH(), GetAddrL(), GetAddrL(), Protocol.HexCharToByte("54"), Protocol.HexCharToByte("49"),Protocol.ENQ
            });
        }
    }
}
