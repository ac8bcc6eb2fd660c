/*
 * Wraps a received payload with its channel and splits its ASCII text into a two-character type
 * prefix and the remaining value.
 */
namespace IR6500Com.Responses {
    public class GenericResponse : AL808Response {
        private byte[] data;
        private string channel;
        public GenericResponse(byte[] bytes, string channel) {
            data = bytes;
            this.channel = channel;
        }

        public byte[] getRawData() { return data; }
        /// <summary>
        /// Throws ArgumentOutOfRangeException when the buffer holds fewer than two bytes.
        /// </summary>
        public string getType() { return System.Text.Encoding.ASCII.GetString(data).Substring(0, 2); }
        public string getValue() { return System.Text.Encoding.ASCII.GetString(data).Substring(2); }
        public string getChannel() { return channel; }
        /// <summary>
        /// Exactly two bytes counts as invalid, as it leaves an empty value.
        /// </summary>
        public bool IsValid() { return data.Length > 2; }
    }
}
