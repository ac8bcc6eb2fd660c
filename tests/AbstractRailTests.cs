/*
 * Checks rail behaviour that needs no serial line: how pushed process events are keyed by
 * temperature history index, and that log lines reach a log file in the user's application data
 * folder.
 */
using IR6500Com;
using Xunit;

namespace IR6500Com.Tests;

public class AbstractRailTests
{
    [Fact]
    public void PushEventKeysByNewestHistoryIndexOncePerTick()
    {
        var rail = new ArchiRail();
        var started = new ProcessEvent { EventType = EventType.PROCESS_STARTED };
        rail.PushEvent(started);
        // The key is the newest history index, Count - 1, so with no samples yet it is -1.
        Assert.Equal(-1, started.TimelineStep);

        rail.TemperatureHistory.AddRange(new decimal[] { 25, 26 });
        var step = new ProcessEvent { EventType = EventType.STEP_UPDATED };
        var complete = new ProcessEvent { EventType = EventType.PROCESS_COMPLETE };
        rail.PushEvent(step);
        rail.PushEvent(complete);

        // With two samples, both later events map to index 1, and only the first of them is kept.
        // The result is one event per history tick.
        Assert.Equal(new[] { -1, 1 }, rail.Events.Keys.ToArray());
        Assert.Same(started, rail.Events[-1]);
        Assert.Same(step, rail.Events[1]);
    }

    [Fact]
    public void LogLinesReachTheLogFileInApplicationData()
    {
        string marker = "log check " + Guid.NewGuid();

        new CommRail().LogError(marker);

        string logPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ReworkPro.log");
        using var reader = new StreamReader(new FileStream(logPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
        Assert.Contains(marker, reader.ReadToEnd());
    }
}
