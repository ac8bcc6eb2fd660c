// Stand-in for the heater controller, a device we don't have; see the class summary below.
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Text;

namespace ControllerStandIn;

/// <summary>
/// Stand-in for the heater controller, a device we don't have. It speaks the framing that
/// src/Messages builds and keeps what is written to it; it is not a model of the controller.
/// A read (EOT, address, mnemonic, ENQ) is answered from Values with STX, mnemonic, value, ETX and
/// a check byte, or NAK when it holds no such value. A write (EOT, address, STX, command and data,
/// ETX, check byte) gets ACK and is kept under its first two characters ("l1" holds step 1's set
/// point, "ch" the channel, "#3" the run state), or NAK when the check byte is wrong.
/// While running ("#3" = 0001) the top temperature PV moves toward the current step's set point at
/// that step's ramp per second, with output power while it rises; paused or stopped it holds.
/// </summary>
public class Controller
{
    const byte STX = 0x02, ETX = 0x03, EOT = 0x04, ENQ = 0x05, ACK = 0x06, NAK = 0x15;

    public ConcurrentDictionary<string, string> Values { get; } = new(new Dictionary<string, string>
    {
        ["PV"] = "25.0", ["P2"] = "25.0", ["OP"] = "0.0", ["SE"] = "1",
        ["XP"] = "8.0", ["TI"] = "120", ["TD"] = "30", ["#3"] = "0000",
    });

    /// <summary>Every frame taken, in order: a read's mnemonic, or a write's command and data.</summary>
    public ConcurrentQueue<string> Frames { get; } = new();

    private readonly List<byte> pending = new();
    private readonly Stopwatch clock = Stopwatch.StartNew();
    private TimeSpan lastAdvance;

    /// <summary>Answers frames from the line until it closes.</summary>
    public void Serve(Stream line)
    {
        var chunk = new byte[256];
        try
        {
            int count;
            while ((count = line.Read(chunk, 0, chunk.Length)) > 0)
            {
                pending.AddRange(chunk.Take(count));
                while (TakeFrame() is byte[] reply)
                {
                    line.Write(reply);
                    line.Flush();
                }
            }
        }
        catch (IOException)
        {
            // the other end of the line went away
        }
    }

    private byte[]? TakeFrame()
    {
        int start = pending.IndexOf(EOT);
        pending.RemoveRange(0, start < 0 ? pending.Count : start);
        if (pending.Count >= 6 && pending[5] == STX)
        {
            int etx = pending.IndexOf(ETX, 6);
            if (etx < 0 || etx + 1 >= pending.Count)
                return null;
            byte[] body = pending.GetRange(6, etx - 5).ToArray();
            byte check = pending[etx + 1];
            pending.RemoveRange(0, etx + 2);
            return Write(body, check);
        }
        if (pending.Count < 8)
            return null;
        string mnemonic = Encoding.ASCII.GetString(pending.GetRange(5, 2).ToArray());
        pending.RemoveRange(0, 8);
        return Read(mnemonic);
    }

    private byte[] Write(byte[] body, byte check)
    {
        string text = Encoding.ASCII.GetString(body, 0, body.Length - 1);
        Frames.Enqueue(text);
        if (body.Aggregate((a, b) => (byte)(a ^ b)) != check || text.Length < 2)
        {
            Console.WriteLine("bad write " + text + ": NAK");
            return new[] { NAK };
        }
        Advance();
        Values[text[..2]] = text[2..];
        Console.WriteLine("write " + text[..2] + " = " + text[2..]);
        return new[] { ACK };
    }

    private byte[] Read(string mnemonic)
    {
        Frames.Enqueue(mnemonic);
        Advance();
        if (!Values.TryGetValue(mnemonic, out string? value))
            return new[] { NAK };
        byte[] body = Encoding.ASCII.GetBytes(mnemonic + value + (char)ETX);
        return new[] { STX }.Concat(body).Append(body.Aggregate((a, b) => (byte)(a ^ b))).ToArray();
    }

    /// <summary>Moves PV for the time since the last frame, and sets SP and OP to match.</summary>
    private void Advance()
    {
        TimeSpan now = clock.Elapsed;
        decimal seconds = (decimal)(now - lastAdvance).TotalSeconds;
        lastAdvance = now;

        string step = Values["SE"];
        decimal target = Number("l" + step);
        Values["SP"] = target.ToString(CultureInfo.InvariantCulture);
        if (Values["#3"] != "0001")
            return;

        decimal temperature = Number("PV");
        decimal move = Number("r" + step) * seconds;
        decimal next = temperature < target ? Math.Min(target, temperature + move) : Math.Max(target, temperature - move);
        Values["PV"] = next.ToString("0.0##", CultureInfo.InvariantCulture);
        Values["OP"] = next > temperature ? "100.0" : "0.0";
    }

    private decimal Number(string key) =>
        decimal.TryParse(Values.GetValueOrDefault(key, "0"), NumberStyles.Float, CultureInfo.InvariantCulture, out decimal number) ? number : 0;
}
