using ControllerStandIn;
using IR6500Com;
using Xunit;
using static IR6500Com.Tests.VirtualLine;

namespace IR6500Com.Tests;

/// <summary>
/// The serial rail as a caller uses it, against the controller stand-in on a virtual serial line.
/// </summary>
public class CommRailTests : IDisposable
{
    private readonly VirtualLine line = new();
    private readonly Controller controller;
    private readonly CommRail rail = new();

    /// <summary>
    /// Attaching in the constructor means the device end is already being served before any test
    /// opens the host end.
    /// </summary>
    public CommRailTests() => controller = line.Attach();

    public void Dispose()
    {
        rail.Close();
        line.Dispose();
    }

    /// <summary>
    /// Counts exact matches only, so "TD" counts reads of that mnemonic and not writes whose bodies
    /// merely begin with it.
    /// </summary>
    private int Count(string frame) => controller.Frames.Count(f => f == frame);

    [Fact]
    public void OpenHandshakesAndPollsUntilClose()
    {
        Assert.True(rail.Open(line.HostPort, 38400));
        Assert.True(rail.IsOpen());
        Assert.NotNull(rail.GetAvailablePorts());

        // Waiting for a second TD read shows that the poll has come round to the same mnemonic
        // more than once. The #3 check shows that the run state is among the polled values.
        Assert.True(WaitUntil(() => Count("TD") >= 2 && rail.TemperatureHistory.Count >= 1, 5));
        Assert.Contains("#3", controller.Frames);

        rail.Close();
        Assert.False(rail.IsOpen());
        // Once the rail is closed it must send nothing more. The frame count taken here must be
        // unchanged a second later.
        int reads = controller.Frames.Count;
        Thread.Sleep(1000);
        Assert.Equal(reads, controller.Frames.Count);
    }

    [Fact]
    public void OpenOnAPortThatDoesNotExistThrows()
    {
        // A missing path surfaces as UnauthorizedAccessException, not as a file-not-found error,
        // and leaves the rail closed.
        Assert.Throws<UnauthorizedAccessException>(() => rail.Open(line.HostPort + ".missing", 38400));
        Assert.False(rail.IsOpen());
    }

    [Fact]
    public void ReadingsLandWithTheCalibration()
    {
        controller.Values["PV"] = "25.0";
        controller.Values["l1"] = "200";
        controller.Values["P2"] = "31.5";
        controller.Values["OP"] = "12.5";
        rail.ThermocoupleCalibration = 3.7m;

        rail.Open(line.HostPort, 38400);

        Assert.True(WaitUntil(() => rail.CurrentPIDDValue == 30, 5));
        // Traced with calibration 3.7, a PV of 25.0 reads as 28 and a set point of 200 reads as
        // 203. Bed temperature and output power come through unchanged.
        Assert.Equal((28m, 203m, 31.5m, 12.5m), (rail.CurrentTemperature, rail.CurrentSetPoint, rail.CurrentBedTemperature, rail.CurrentOutputPower));
        Assert.Equal((8m, 120m), (rail.CurrentPIDPValue, rail.CurrentPIDIValue));
        Assert.True(rail.ReceivedPacketsSinceConnected >= 8);
        Assert.Equal(0, rail.TimeoutsSinceConnected);
    }

    [Fact]
    public void NakAndRepliesWithoutAValueArePassedOver()
    {
        controller.Values.TryRemove("TD", out _);
        controller.Values["XP"] = "";

        rail.Open(line.HostPort, 38400);

        Assert.True(WaitUntil(() => Count("TD") >= 2 && rail.CurrentPIDIValue == 120, 5));
        Assert.Equal((0m, 0m, 25m), (rail.CurrentPIDPValue, rail.CurrentPIDDValue, rail.CurrentTemperature));
        Assert.Equal(0, rail.TimeoutsSinceConnected);
    }

    [Fact]
    public void ASilentDeviceRaisesTimeouts()
    {
        using var silent = new VirtualLine();

        rail.Open(silent.HostPort, 38400);

        // With nothing serving the device end, every read times out and unanswered requests build
        // up in toSend until it holds at least 10.
        Assert.True(WaitUntil(() => rail.TimeoutsSinceConnected >= 2 && rail.toSend.Count >= 10, 5));
        Assert.Equal(0, rail.ReceivedPacketsSinceConnected);

        // A second later the poller is waiting for the queue to shrink; Close must stop it there.
        Thread.Sleep(1000);
        rail.Close();
        Assert.False(rail.IsOpen());
    }

    [Fact]
    public void HistoriesTakeASampleEveryTwoSecondsAndGiveTheRates()
    {
        rail.Open(line.HostPort, 38400);

        Assert.True(WaitUntil(() => rail.BedTemperatureHistory.Count == 2, 5));
        Assert.Equal(new[] { 2, 2, 2 }, new[] { rail.TemperatureHistory.Count, rail.SetPointHistory.Count, rail.PowerHistory.Count });
        Assert.Equal(25m, rail.TemperatureHistory[1]);

        // Just after a tick, lay down 19 samples rising 2 degrees a tick, so that the next
        // sample, 25, ends a steady rise of 1 degree per second.
        Assert.True(WaitUntil(() => rail.TemperatureHistory.Count == 3, 3));
        // The 19 samples run -13, -11, and so on up to 23, two degrees apart. After the next poll
        // appends 25, the history has 20 samples and every step is 2 degrees over 2 seconds, so
        // both the short and the long rate come out at 1 °C/s.
        rail.TemperatureHistory.Clear();
        rail.TemperatureHistory.AddRange(Enumerable.Range(0, 19).Select(i => 25m - 2 * (19 - i)));

        Assert.True(WaitUntil(() => rail.CurrentDegreesPerSecondLongTime != 0, 3));
        Assert.Equal(20, rail.TemperatureHistory.Count);
        Assert.Equal((1m, 1m), (rail.CurrentDegreesPerSecond, rail.CurrentDegreesPerSecondLongTime));
    }

    [Fact]
    public void StartSwitchesToTheChannelThenRunsAndStopPauseUnpauseFollow()
    {
        rail.Open(line.HostPort, 38400);

        rail.Start("2");
        Assert.True(rail.IsRunning);
        Assert.True(WaitUntil(() => controller.Values["#3"] == "0001", 2));
        var frames = controller.Frames.ToList();
        // Start writes ch2 before #30001, so the controller is on the requested channel before its
        // run state is set to running.
        Assert.True(frames.IndexOf("ch2") < frames.IndexOf("#30001"));
        Assert.Equal("2", controller.Values["ch"]);

        // Pause writes run state 0002 and Unpause writes 0001. Stop clears IsRunning at once,
        // while its 0000 reaches the controller some time later.
        rail.Pause();
        Assert.True(WaitUntil(() => controller.Values["#3"] == "0002", 2));
        rail.Unpause();
        Assert.True(WaitUntil(() => controller.Values["#3"] == "0001", 2));

        rail.Stop();
        Assert.False(rail.IsRunning);
        Assert.True(WaitUntil(() => controller.Values["#3"] == "0000", 2));
    }

    [Fact]
    public void UploadsReachTheControllerOnTheirChannel()
    {
        rail.ThermocoupleCalibration = 3.7m;
        rail.Open(line.HostPort, 38400);

        rail.UploadSetPoint("1", "1", "250");
        rail.UploadRampValue("1", "1", "2.25");
        rail.UploadDwellTime("1", "1", "5");
        rail.UploadHbValue("1", "10");
        rail.UploadSetPoint("3", "2", "100");

        Assert.True(WaitUntil(() => controller.Values.ContainsKey("l2"), 3));
        // Traced with calibration 3.7, set points 250 and 100 are sent as 247 and 097, three
        // digits zero-padded. Ramp 2.25 is padded to five characters with a leading space, and
        // dwell 5 and Hb 10 become 005 and 010.
        Assert.Equal(("247", " 2.25", "005", "010", "097", "3"),
            (controller.Values["l1"], controller.Values["r1"], controller.Values["t1"], controller.Values["Hb"], controller.Values["l2"], controller.Values["ch"]));
        var frames = controller.Frames.ToList();
        // Each upload on a new channel is preceded by a ch write. The four channel-1 uploads
        // produce a single ch1, so the channel is not rewritten for consecutive uploads on the
        // same channel.
        Assert.True(frames.IndexOf("ch1") < frames.IndexOf("l1247"));
        Assert.True(frames.IndexOf("ch3") < frames.IndexOf("l2097"));
        Assert.Equal(1, Count("ch1"));

        // A set point with a fraction throws FormatException at the call instead of being sent.
        Assert.Throws<FormatException>(() => rail.UploadSetPoint("3", "1", "250.5"));
    }

    [Fact]
    public void NoReadsAreQueuedWhilePollingIsPaused()
    {
        rail.Open(line.HostPort, 38400);
        Assert.True(WaitUntil(() => Count("PV") >= 1, 3));

        // PausePolling stops new reads being queued. Once toSend is empty and the last reply has
        // had 100 ms to arrive, the PV count must hold for 1.5 s.
        rail.PausePolling();
        Assert.True(WaitUntil(() => rail.toSend.Count == 0, 2));
        Thread.Sleep(100);
        int reads = Count("PV");
        Thread.Sleep(1500);
        Assert.Equal(reads, Count("PV"));

        rail.ResumePolling();
        Assert.True(WaitUntil(() => Count("PV") > reads, 2));
    }

    [Fact]
    public void ReconnectsWhenTheLineComesBack()
    {
        int lost = 0, restored = 0;
        rail.ConnectionLost += () => lost++;
        rail.ConnectionRestored += () => restored++;
        rail.Open(line.HostPort, 38400);
        Assert.True(WaitUntil(() => Count("PV") >= 1, 3));
        // Polling is paused and the queue drained so that no read is in flight when the line is
        // cut.
        rail.PausePolling();
        Assert.True(WaitUntil(() => rail.toSend.Count == 0, 2));
        Thread.Sleep(100);

        // Pause gives the rail a write to send after socat is killed. ConnectionLost must then
        // fire exactly once, and IsReconnecting stays true until the line returns.
        line.Stop();
        rail.Pause();
        Assert.True(WaitUntil(() => lost == 1, 2));
        Assert.True(rail.IsReconnecting);

        // Start recreates the pty pair under the same paths, and a new controller serves the
        // device end. The rail must raise ConnectionRestored once within 7 seconds, then resume
        // polling, seen as PV reads on the new device.
        line.Start();
        var device = line.Attach();
        Assert.True(WaitUntil(() => restored == 1, 7));
        Assert.False(rail.IsReconnecting);
        Assert.True(WaitUntil(() => device.Frames.Contains("PV") && rail.ReceivedPacketsSinceConnected > 0, 3));
    }
}
