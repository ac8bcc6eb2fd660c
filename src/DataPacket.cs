/*
 * Wraps raw bytes and precomputes their length, an ASCII string and a space-separated hex form for
 * logging; for example, bytes 0x02 0x41 become "02 41".
 */
using System;
using System.Text;

namespace IR6500Com;

public class DataPacket
{
    public string stringData { get; }
    public byte[] data { get; }
    public string hexData { get; }
    public int length { get; }
    
    public DateTime dateTime { get;  }

    public DataPacket(byte[] rawData)
    {
        dateTime = DateTime.Now;
        data = rawData;
        length = data.Length;
        hexData = BitConverter.ToString(data).Replace("-", " ");
        stringData = Encoding.ASCII.GetString(rawData);
    }
}
