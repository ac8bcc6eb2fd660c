/*
 * Gives each test its own virtual serial line. socat joins two pseudo-terminals and links them as
 * host and device in a new temporary folder, and a test can stop and start socat to cut and
 * restore the line under the same paths. WaitUntil is the polling helper the tests use for effects
 * that appear on background threads.
 */
using System.Diagnostics;
using ControllerStandIn;
using Xunit;

namespace IR6500Com.Tests;

/// <summary>
/// A socat pty pair in a temporary folder: the rail opens HostPort; the controller stand-in, when
/// attached, serves DevicePort. The test process must run with the modem-line shim
/// (stubs/shim.sh).
/// </summary>
sealed class VirtualLine : IDisposable
{
    private readonly string folder = Directory.CreateTempSubdirectory("ir6500-test.").FullName;
    private Process? socat;

    public string HostPort => Path.Combine(folder, "host");
    private string DevicePort => Path.Combine(folder, "device");

    public VirtualLine() => Start();

    public void Start()
    {
        // Old links are removed first so that the wait below sees only the links this socat run
        // creates.
        File.Delete(HostPort);
        File.Delete(DevicePort);
        socat = Process.Start("socat", $"pty,raw,echo=0,link={HostPort} pty,raw,echo=0,link={DevicePort}");
        Assert.True(WaitUntil(() => File.Exists(HostPort) && File.Exists(DevicePort), 5), "socat made no line");
    }

    public Controller Attach()
    {
        var controller = new Controller();
        var device = new FileStream(DevicePort, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 0);
        // The background thread serves until the line closes and does not keep the process alive.
        // The stream is disposed when Serve returns.
        new Thread(() => { using (device) controller.Serve(device); }) { IsBackground = true }.Start();
        return controller;
    }

    public void Stop()
    {
        socat?.Kill();
        socat?.WaitForExit();
    }

    public void Dispose()
    {
        Stop();
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// Checks the condition every 20 ms and returns false once the limit has passed, leaving the
    /// assertion to the caller.
    /// </summary>
    public static bool WaitUntil(Func<bool> condition, double seconds)
    {
        var clock = Stopwatch.StartNew();
        while (!condition())
        {
            if (clock.Elapsed.TotalSeconds > seconds)
                return false;
            Thread.Sleep(20);
        }
        return true;
    }
}
