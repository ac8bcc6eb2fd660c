/*
 * Exercises ArchiRail's run state without a serial line. Start and Stop toggle IsRunning, and a
 * one-character top heater address makes Start throw without setting IsRunning.
 */
using IR6500Com;
using Xunit;

namespace IR6500Com.Tests;

public class ArchiRailTests
{
    [Fact]
    public void StartAndStopFlipIsRunning()
    {
        var rail = new ArchiRail();

        rail.Start("1");
        Assert.True(rail.IsRunning);

        rail.Stop();
        Assert.False(rail.IsRunning);
    }

    [Fact]
    public void CommandWithOneCharacterAddressThrows()
    {
        var rail = new ArchiRail { TopHeaterAddress = "1" };

        Assert.Throws<ArgumentException>(() => rail.Start("1"));
        Assert.False(rail.IsRunning);
    }
}
