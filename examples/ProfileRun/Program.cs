// Example: a caller's part, as the station's program plays it. Keeps a profile in the profile
// store, uploads it to the controller on the given port, runs it while printing the live
// readings, then stops and prints the event timeline.
// Against the controller stand-in: bash stubs/line.sh dotnet run --project examples/ProfileRun -- {port} 20
using IR6500Com;
using IR6500Com.Entities;
using Microsoft.EntityFrameworkCore;

if (args.Length < 1)
{
    Console.WriteLine("usage: ProfileRun <port> [seconds to run, default 20]");
    return 1;
}
int seconds = args.Length > 1 ? int.Parse(args[1]) : 20;
const string channel = "1";

Profile profile;
using (var storage = new ProfileStorage())
{
    storage.Database.Migrate();
    if (!storage.ProfileExists("Example"))
    {
        storage.StoreProfile(new Profile
        {
            Name = "Example",
            R1 = "2", R2 = "1", R3 = "0", R4 = "0", R5 = "0", R6 = "0", R7 = "0", R8 = "0",
            L1 = "150", L2 = "217", L3 = "0", L4 = "0", L5 = "0", L6 = "0", L7 = "0", L8 = "0",
            T1 = "10", T2 = "5", T3 = "0", T4 = "0", T5 = "0", T6 = "0", T7 = "0", T8 = "0",
            Hb = "10", MaxDelta = "20",
        });
    }
    profile = storage.FetchProfile("Example");
}

var rail = new CommRail { ThermocoupleCalibration = 2.5m };
rail.Open(args[0], 38400);

// Steps run until the first one without a set point.
string[] ramps = { profile.R1, profile.R2, profile.R3, profile.R4, profile.R5, profile.R6, profile.R7, profile.R8 };
string[] setPoints = { profile.L1, profile.L2, profile.L3, profile.L4, profile.L5, profile.L6, profile.L7, profile.L8 };
string[] dwells = { profile.T1, profile.T2, profile.T3, profile.T4, profile.T5, profile.T6, profile.T7, profile.T8 };
rail.PausePolling();
for (int i = 0; i < 8 && setPoints[i] != "0"; i++)
{
    string step = (i + 1).ToString();
    rail.UploadRampValue(channel, step, ramps[i]);
    rail.UploadSetPoint(channel, step, setPoints[i]);
    rail.UploadDwellTime(channel, step, dwells[i]);
}
rail.UploadHbValue(channel, profile.Hb);
rail.ResumePolling();

rail.Start(channel);
rail.PushEvent(new ProcessEvent { EventType = EventType.PROCESS_STARTED });
for (int elapsed = 2; elapsed <= seconds; elapsed += 2)
{
    Thread.Sleep(2000);
    if (elapsed == 4)
    {
        var firstStep = new ExtendedProfileStep { Name = "step 1", Ramp = profile.R1, Temperature = profile.L1, Dwell = profile.T1 };
        rail.PushEvent(new ProcessEvent { EventType = EventType.STEP_UPDATED, ProfileStep = firstStep });
    }
    Console.WriteLine($"{elapsed,3} s: temperature {rail.CurrentTemperature} °C, set point {rail.CurrentSetPoint} °C, " +
        $"power {rail.CurrentOutputPower} %, bed {rail.CurrentBedTemperature} °C, {rail.CurrentDegreesPerSecond} °C/s");
}
rail.PushEvent(new ProcessEvent { EventType = EventType.PROCESS_COMPLETE });
rail.Stop();
rail.Close();

Console.WriteLine("event timeline (history index: event):");
foreach (var (index, processEvent) in rail.Events)
    Console.WriteLine($"  {index}: {processEvent.EventType} {processEvent.ProfileStep?.Name}");
return 0;
