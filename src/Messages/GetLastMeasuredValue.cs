/*
 * Builds a read request in which each address character is sent twice after Protocol.EOT, followed
 * by two command bytes and Protocol.ENQ.
 */
using System;

namespace IR6500Com.Messages
{
    class GetLastMeasuredValue : AbstractAL808Request
    {

        public GetLastMeasuredValue(string address): base(address)
        {

        }

        public override DataPacket getDataToSend()
        {
            return new DataPacket(new byte[] {
                Protocol.EOT,
                GetAddrH(),
                GetAddrH(),
                GetAddrL(),
                GetAddrL(),
                Byte.Parse("50", System.Globalization.NumberStyles.HexNumber),
                Byte.Parse("56", System.Globalization.NumberStyles.HexNumber),
                Protocol.ENQ
            });
        }
    }
}
