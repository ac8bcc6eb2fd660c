/*
 * Holds handshake bytes unchanged and exposes them only through getRawData.
 */
namespace IR6500Com.Responses
{
    class HandshakeResponse : AL808Response
    {
        private byte[] data;

        public HandshakeResponse(byte[] data)
        {
            this.data = data;
        }

        public byte[] getRawData() { return data; }
    }
}
