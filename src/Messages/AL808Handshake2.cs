/*
 * Supplies a three-byte follow-up handshake that ends in Protocol.ENQ and carries no EOT or
 * address bytes; getAddress throws NotSupportedException instead of returning an address.
 */
using System;

namespace IR6500Com.Messages
{
    class AL808Handshake2 : AL808Request
    {
        public string getAddress()
        {
            throw new NotSupportedException();
        }

        public DataPacket getDataToSend()
        {
            return new DataPacket(new byte[] {
                Protocol.HexCharToByte("23"), Protocol.HexCharToByte("33"), Protocol.ENQ
            });
        }
    }
}
