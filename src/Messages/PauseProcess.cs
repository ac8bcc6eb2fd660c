/*
 * Builds a fourteen-byte write frame: EOT, each address character twice, then STX, six data bytes,
 * ETX and a final check byte computed from that block.
 */
using System.Text;

namespace IR6500Com.Messages
{
    class PauseProcess : AbstractAL808Request
    {
        public PauseProcess(string address) : base(address) { }

        public override DataPacket getDataToSend()
        {
            byte[] data = new byte[14];
            byte addrh = Encoding.ASCII.GetBytes(address)[0];
            byte addrl = Encoding.ASCII.GetBytes(address)[1];

            data[0] = Protocol.EOT;
            data[1] = addrh;
            data[2] = addrh;
            data[3] = addrl;
            data[4] = addrl;
            data[5] = Protocol.STX;
            data[6] = Protocol.HexCharToByte("23");
            data[7] = Protocol.HexCharToByte("33");
            data[8] = Protocol.HexCharToByte("30");
            data[9] = Protocol.HexCharToByte("30");
            data[10] = Protocol.HexCharToByte("30");
            data[11] = Protocol.HexCharToByte("32");
            data[12] = Protocol.ETX;
            // The check byte XORs data[6] through data[12]. That span takes in ETX but neither STX
            // nor the address, so changing any data byte changes the check byte.
            data[13] = (byte)(data[6] ^ data[7] ^ data[8] ^ data[9] ^ data[10] ^ data[11] ^ data[12]);

            return new DataPacket(data);
        }
    }
}
