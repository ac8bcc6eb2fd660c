/*
 * Holds the state every rail variant shares: the serial port, the latest readings and PID values,
 * per-sample history lists, and process events keyed by timeline step. Subclasses write the
 * protected-set properties, and readers see them through the public getters. Constructing any rail
 * first sends NLog output at every level to both a file and the console, then creates the serial
 * port.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using IR6500Com.Messages;
using IR6500Com.Responses;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace IR6500Com;

public abstract class AbstractRail
{
    protected SerialPort serialPort;
    /// <summary>
    /// Short-term heating rate in degrees per second, written by subclasses from the temperature
    /// history.
    /// </summary>
    public decimal CurrentDegreesPerSecond;
    public decimal CurrentPIDPValue = 0;
    public decimal CurrentPIDIValue = 0;
    public decimal CurrentPIDDValue = 0;
    public decimal ThermocoupleCalibration = 0;

    // State
    public bool IsRunning { get; protected set; } = false;

    public decimal CurrentSetPoint { get; protected set; } = 0;

    public decimal CurrentTemperature { get; protected set; } = 0;

    public decimal CurrentOutputPower { get; protected set; } = 0;

    public decimal CurrentBedTemperature { get; protected set; } = 0;

    public List<decimal> TemperatureHistory { get; protected set; } = new List<decimal>();

    public List<decimal> SetPointHistory { get; protected set; } = new List<decimal>();

    public List<decimal> BedTemperatureHistory { get; protected set; } = new List<decimal>();

    public List<decimal> PowerHistory { get; protected set; } = new List<decimal>();

    public string buffer { get; protected set; } = "";

    public Queue<GenericResponse> responseQueue { get; protected set; } = new Queue<GenericResponse>();

    public string CurrentChannel { get; protected set; } = "";

    protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    public decimal CurrentDegreesPerSecondLongTime { get; set; }

    public string TopHeaterAddress = "01";
    public string BottomHeaterAddress = "02";
    public bool IsConnecting { get; protected set; }
    public long ReceivedPacketsSinceConnected { get; set; }
    public long TimeoutsSinceConnected { get; set; }

    /// <summary>
    /// Keyed by the index of the temperature sample current when the event was pushed, so at most
    /// one event is kept per sample.
    /// </summary>
    public Dictionary<int, ProcessEvent> Events = new Dictionary<int, ProcessEvent>();

    public AbstractRail()
    {
        InitLog();
        serialPort = new SerialPort();
    }

    public string[] GetAvailablePorts()
    {
        return SerialPort.GetPortNames();
    }

    /// <summary>
    /// A null port counts as closed rather than throwing.
    /// </summary>
    public bool IsOpen()
    {
        if (serialPort == null)
            return false;

        return serialPort.IsOpen;
    }

    public void PushEvent(ProcessEvent processEvent)
    {
        // The step is the index of the newest sample: with 5 samples recorded it is 4, and with an
        // empty history it is -1.
        int timelineStep = TemperatureHistory.Count - 1;
        processEvent.TimelineStep = timelineStep;

        // If an event is already stored for this step, the new one is dropped and the first one
        // stays.
        if (Events.ContainsKey(timelineStep))
            return;

        Events.Add(timelineStep, processEvent);
    }

    private void InitLog()
    {
        serialPort = new SerialPort();
        LoggingConfiguration config = new LoggingConfiguration();

        // The log file goes in the user's application-data folder, so it does not depend on the
        // install directory.
        string logPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "ReworkPro.log");

        FileTarget fileTarget = new FileTarget("logfile") { FileName = logPath };
        ConsoleTarget consoleTarget = new ConsoleTarget("logconsole");
        // The "*" pattern and the Trace to Fatal range route every logger at every level to both
        // targets.
        config.AddRule(LogLevel.Trace, LogLevel.Fatal, fileTarget, "*");
        config.AddRule(LogLevel.Trace, LogLevel.Fatal, consoleTarget, "*");

        LogManager.Configuration = config;
    }
}
