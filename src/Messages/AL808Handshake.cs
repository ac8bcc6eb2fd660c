/*
 * Returns a handshake request whose address is always "01"; getDataToSend rebuilds the same
 * eight-byte frame on each call, opening with Protocol.EOT and closing with Protocol.ENQ.
 */
namespace IR6500Com.Messages
{
    class AL808Handshake : AL808Request
    {
        public string getAddress()
        {
            return "01";
        }

        public DataPacket getDataToSend()
        {
            return new DataPacket(new byte[] {
                Protocol.EOT, Protocol.HexCharToByte("30"), Protocol.HexCharToByte("30"), Protocol.HexCharToByte("31"), Protocol.HexCharToByte("31"), Protocol.HexCharToByte("23"), Protocol.HexCharToByte("33"), Protocol.ENQ
            });
        }
    }
}
