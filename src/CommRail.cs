using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using IR6500Com.Messages;
using IR6500Com.Responses;
namespace IR6500Com;

/// <summary>
/// Serial rail with three background threads: one sender owns the port, one poller queues reads
/// every 600 ms, and one sampler records histories every 2 s.
/// </summary>
public class CommRail : AbstractRail
{
    Thread? ProcessStatusThread = null;
    Thread? TemperatureHistoryThread = null;
    private bool running = false;
    private Thread? senderThread = null;
    public Queue<DataPacket> toSend { get; private set; } = new Queue<DataPacket>();
    private Queue<DataPacket> received = new Queue<DataPacket>();
    private AL808Request? LastQueuedRequest = null;

    // Consecutive invalid packets counter to detect frame corruption
    private int _consecutiveInvalidPackets = 0;
    private const int MAX_CONSECUTIVE_INVALID_PACKETS = 10;

    private bool _pausePolling = false; // Pause mechanism for background polling
    private int _lastBitrate;
    private const int ReconnectDelayMs = 3000;
    private string _lastPortName = "";

    public bool IsReconnecting { get; private set; } = false;
    public event Action? ConnectionLost;
    public event Action? ConnectionRestored;

    public CommRail()
    {
        Logger.Info("Comm Rail started.");
    }

    /// <summary>
    /// Always tears down and rebuilds the port, so it doubles as the reconnect routine. Port name
    /// and bitrate are remembered for TryReconnect. Threads are only started when absent or dead,
    /// so repeated calls never duplicate them.
    /// </summary>
    public bool Open(string portName, int bitrate)
    {
        _lastPortName = portName;
        _lastBitrate = bitrate;

        if (serialPort != null)
        {
            try { serialPort.Close(); } catch { }
            try { serialPort.Dispose(); } catch { }
        }

        serialPort = new SerialPort();
        IsConnecting = true;
        serialPort.PortName = portName;
        serialPort.BaudRate = bitrate;
        // The device link is 7 data bits, even parity, one stop bit. A mismatch here shows up as
        // invalid or timed-out responses rather than an exception.
        serialPort.Parity = Parity.Even;
        serialPort.StopBits = StopBits.One;
        serialPort.DataBits = 7;
        serialPort.Handshake = Handshake.None;
        serialPort.RtsEnable = false;
        serialPort.DtrEnable = true;
        serialPort.ReceivedBytesThreshold = 1;
        buffer = "";

        serialPort.Open();
        running = true;
        ReceivedPacketsSinceConnected = 0;
        _consecutiveInvalidPackets = 0;
        _pausePolling = false;

        if (senderThread == null || senderThread.IsAlive == false)
        {
            senderThread = new Thread(() => SenderProcessor());
            senderThread.IsBackground = true;
            senderThread.Start();
        }

        if (ProcessStatusThread == null || ProcessStatusThread.IsAlive == false)
        {
            ProcessStatusThread = new Thread(() => ProcessUpdateProcessor());
            ProcessStatusThread.IsBackground = true;
            ProcessStatusThread.Start();
        }

        if (TemperatureHistoryThread == null || TemperatureHistoryThread.IsAlive == false)
        {
            TemperatureHistoryThread = new Thread(() => ProcessTemperatureUpdate());
            TemperatureHistoryThread.IsBackground = true;
            TemperatureHistoryThread.Start();
        }

        // Short settle time after opening before the handshake is queued.
        Thread.Sleep(100);
        Send(new AL808Handshake());
        IsConnecting = false;
        IsReconnecting = false;
        Logger.Info("connected.");

        return true;
    }

    /// <summary>
    /// Each tick appends one sample to all four histories, so they stay the same length and an
    /// index means the same moment in each. The lists grow without bound while connected.
    /// </summary>
    private void ProcessTemperatureUpdate()
    {
        while (running)
        {
            TemperatureHistory.Add(CurrentTemperature);
            SetPointHistory.Add(CurrentSetPoint);
            PowerHistory.Add(CurrentOutputPower);
            BedTemperatureHistory.Add(CurrentBedTemperature);

            UpdateDegreesPerSecond();
            try
            {
                Thread.Sleep(2000);
            }
            catch (ThreadInterruptedException)
            {
                // Thread was interrupted during shutdown - exit gracefully
                break;
            }
        }
    }

    /// <summary>
    /// Rates assume a 2-second sample spacing. Short term: the last 4 samples span 3 intervals = 6
    /// s, so rising from 100 to 112 gives 12/6 = 2.00 °/s. Long term: the last 20 samples span 19
    /// intervals = 38 s, e.g. (138 - 100)/38 = 1.0000.
    /// </summary>
    private void UpdateDegreesPerSecond()
    {
        // Skip with a negative count yields the whole list, so fewer than 4 samples just returns
        // 0.
        decimal[] values = TemperatureHistory.Skip(TemperatureHistory.Count - 4).ToArray();

        if (values.Length < 4)
        {
            CurrentDegreesPerSecond = 0;
            return;
        }

        decimal first = values[0];
        decimal change = values[3] - first;

        CurrentDegreesPerSecond =
            Math.Round(change / 6, 2);


        if (TemperatureHistory.Count < 20)
        {
            CurrentDegreesPerSecondLongTime = 0;
            return;
        }

        decimal temp20 = TemperatureHistory[TemperatureHistory.Count - 20];
        decimal current = TemperatureHistory[TemperatureHistory.Count - 1];
        CurrentDegreesPerSecondLongTime = Math.Round((current - temp20) / 38, 4);
    }

    /// <summary>
    /// Every cycle queues eight reads, about 600 ms apart. Polling is skipped while paused or
    /// reconnecting so it does not compete with uploads or fill a queue that reconnect will clear.
    /// </summary>
    private void ProcessUpdateProcessor()
    {
        while (running)
        {
            // Skip polling if paused or reconnecting
            if (_pausePolling || IsReconnecting)
            {
                try { Thread.Sleep(100); } catch (ThreadInterruptedException) { break; }
                continue;
            }

            // If more than 6 packets are waiting, this cycle is skipped so the queue does not pile up.
            if (toSend.Count > 6)
            {
                try { Thread.Sleep(100); } catch (ThreadInterruptedException) { break; }
                continue;
            }

            try
            {
                Send(new ReadPV(TopHeaterAddress));
                Send(new ReadBottomPV(TopHeaterAddress));
                Send(new ReadCurrentSetPoint(TopHeaterAddress));
                Send(new ReadOutputPower(TopHeaterAddress));
                Send(new ReadCurrentStep(TopHeaterAddress));
                Send(new ReadPIDP(TopHeaterAddress));
                Send(new ReadPIDI(TopHeaterAddress));
                Send(new ReadPIDD(TopHeaterAddress));
            }
            catch (ThreadInterruptedException)
            {
                // Thread was interrupted during shutdown - exit gracefully
                break;
            }
            catch (Exception e)
            {
                Logger.Error("Error reading process update.");
                Logger.Error(e);
            }

            try
            {
                Thread.Sleep(600);
            }
            catch (ThreadInterruptedException)
            {
                // Thread was interrupted during shutdown - exit gracefully
                break;
            }
        }
    }

    /// <summary>
    /// Only one reconnect loop runs at a time. It retries every 3 s until Open succeeds or Close
    /// clears running. The queue is cleared before each attempt so stale commands are not replayed
    /// on the new port.
    /// </summary>
    private void TryReconnect()
    {
        if (IsReconnecting) return;
        IsReconnecting = true;
        Logger.Warn("Connection lost. Starting reconnect loop.");
        ConnectionLost?.Invoke();

        new Thread(() =>
        {
            while (running && IsReconnecting)
            {
                try
                {
                    Thread.Sleep(ReconnectDelayMs);
                    if (!running) break;

                    Logger.Info($"Attempting to reconnect to {_lastPortName}...");

                    lock (toSend)
                    {
                        toSend.Clear();
                    }

                    Open(_lastPortName, _lastBitrate);

                    Logger.Info("Reconnected successfully.");
                    ConnectionRestored?.Invoke();
                    return;
                }
                catch (Exception ex)
                {
                    Logger.Warn($"Reconnect attempt failed: {ex.Message}");
                }
            }
            IsReconnecting = false;
        })
        { IsBackground = true }.Start();
    }

    /// <summary>
    /// Running is cleared first so every loop exits. The threads are then interrupted and given up
    /// to 2 s each before the port is closed, so the sender is not mid-write on a disposed port.
    /// </summary>
    public void Close()
    {
        // Signal that we should stop running
        running = false;

        // Gracefully terminate background threads first before closing serial port
        try
        {
            ProcessStatusThread?.Interrupt();
            TemperatureHistoryThread?.Interrupt();
            senderThread?.Interrupt();
        }
        catch { /* Interrupt may fail if thread is already dead */ }

        try
        {
            ProcessStatusThread?.Join(TimeSpan.FromSeconds(2));
            TemperatureHistoryThread?.Join(TimeSpan.FromSeconds(2));
            senderThread?.Join(TimeSpan.FromSeconds(2));
        }
        catch (Exception e)
        {
            Logger.Error("Error waiting for threads to terminate: " + e.Message);
        }

        // Clear thread references
        ProcessStatusThread = null;
        TemperatureHistoryThread = null;
        senderThread = null;

        // Clear any pending data buffer
        buffer = "";

        if (serialPort is not null)
        {
            if (serialPort.IsOpen)
            {
                try
                {
                    serialPort.Close();
                    serialPort.Dispose();
                }
                catch (Exception e)
                {
                    Logger.Error("Error closing serial port: " + e.Message);
                }
            }

            Logger.Info("disconnected.");
        }
        serialPort = null;
    }

    /// <summary>
    /// Only enqueues; the sender thread does the write. LastQueuedRequest is overwritten on each
    /// enqueue, so it is not necessarily the request whose reply is being parsed.
    /// </summary>
    public void Send(AL808Request request)
    {
        if (request.getDataToSend().length == 0)
            return; // no data to send

        try
        {
            DataPacket packetToSend = request.getDataToSend();

            lock (toSend)
            {
                LastQueuedRequest = request;
                toSend.Enqueue(packetToSend);
            }
        }
        catch (Exception exception)
        {
            Logger.Error(exception);
            Logger.Error("Error sending packet " + request.ToString());
            throw;
        }
    }

    // Wait for queue to drain - ensures commands are actually sent
    private void WaitForQueueToDrain(int maxWaitMs = 1000)
    {
        int waited = 0;
        while (toSend.Count > 0 && waited < maxWaitMs)
        {
            Thread.Sleep(10);
            waited += 10;
        }
        
        if (toSend.Count > 0)
        {
            Logger.Warn($"Queue still has {toSend.Count} items after waiting {maxWaitMs}ms");
        }
    }

    // Send with delay to prevent command collisions
    public void SendWithDelay(AL808Request request, int delayMs = 50)
    {
        Send(request);
        Thread.Sleep(delayMs);
    }

    // Pause background polling during critical operations
    public void PausePolling()
    {
        _pausePolling = true;
        Logger.Info("Background polling paused");
        Thread.Sleep(50); // Give time for current poll to complete
    }

    // Resume background polling
    public void ResumePolling()
    {
        _pausePolling = false;
        Logger.Info("Background polling resumed");
    }

    /// <summary>
    /// The only thread that touches the port for I/O. It sends one packet at a time and waits for
    /// its reply before dequeuing the next, so replies line up with requests.
    /// </summary>
    private void SenderProcessor()
    {
        while (running)
        {
            if (!IsOpen())
            {
                // Port dropped — kick off a reconnect and wait until it succeeds
                if (!IsReconnecting)
                    TryReconnect();

                try { Thread.Sleep(10); } catch (ThreadInterruptedException) { break; }
                continue;
            }

            if (serialPort == null)
            {
                Thread.Sleep(10);
                continue;
            }

            // Checked outside the lock; the Dequeue below can still fail on a race, which the
            // catch turns into a retry.
            if (!toSend.Any())
            {
                try
                {
                    Thread.Sleep(1); // Minimal sleep when idle
                }
                catch (Exception) { /* Ignore interrupts on minimal sleep */ }
                continue;
            }

            DataPacket task;
            lock (toSend)
            {
                try
                {
                    task = toSend.Dequeue();
                }
                catch
                {
                    continue;
                }
            }

            if (task == null)
            {
                Logger.Error("packet to send was null.");
                continue;
            }

            // Serial port timing: 25ms post-write delay gives the device
            // enough time to respond. 150 x 2ms = ~300ms hard timeout.
            const int POST_WRITE_DELAY_MS = 25;
            const int ACK_POLL_INTERVAL_MS = 2;
            const int ACK_POLL_ITERATIONS = 150;

            try
            {
                // Lightweight flush of stale input before writing
                serialPort.DiscardInBuffer();
                
                serialPort.Write(task.data, 0, task.data.Length);
                Thread.Sleep(POST_WRITE_DELAY_MS);

                string resultBuffer = "";
                bool waitForResponse = true;
                int numberOfAttempts = 0;
                int responseBytes = 0;
                while (waitForResponse && running)
                {
                    numberOfAttempts++;

                    // Read available bytes - handle serial port errors
                    try
                    {
                        responseBytes = serialPort.BytesToRead;
                    }
                    catch (Exception e)
                    {
                        waitForResponse = false;
                        Logger.Error("Error reading serial data: " + e.Message);
                        throw;
                    }

                    if (responseBytes > 0)
                    {
                        try
                        {
                            var buff = new byte[serialPort.BytesToRead];
                            serialPort.Read(buff, 0, buff.Length);
                            resultBuffer += Encoding.ASCII.GetString(buff);
                        }
                        catch (ThreadInterruptedException)
                        {
                            // Thread was interrupted during serial read - exit gracefully
                            throw;
                        }
                        catch (Exception e)
                        {
                            Logger.Error("Error reading from serial port: " + e.Message);
                            throw;
                        }
                    }

                    // Process the accumulated buffer
                    ProcessResult resultCode = processRxBuffer(resultBuffer);

                    if (resultCode is ProcessResult.Success or ProcessResult.MultiplePackets)
                    {
                        waitForResponse = false;
                        ReceivedPacketsSinceConnected++;
                        // Valid response received, reset consecutive invalid counter
                        _consecutiveInvalidPackets = 0;
                    }
                    else if (resultCode == ProcessResult.Error)
                    {
                        // A framed reply that fails validation will not change on a re-read; drop the packet.
                        waitForResponse = false;
                    }

                    // About 150 polls of 2 ms plus read time, roughly 300 ms after the 25 ms
                    // post-write delay; the packet is then dropped, not retried.
                    if (numberOfAttempts > ACK_POLL_ITERATIONS)
                    {
                        waitForResponse = false;
                        Logger.Error("Packet has timed out. Packet: " + task.hexData);
                        TimeoutsSinceConnected++;
                        
                        // Clear buffer so subsequent polls aren't poisoned by this timeout
                        try
                        {
                            serialPort.DiscardInBuffer();
                        }
                        catch { /* Ignore errors discarding buffer */ }
                    }

                    Thread.Sleep(ACK_POLL_INTERVAL_MS); // Faster polling
                }
            }
            catch (ThreadInterruptedException)
            {
                // Thread was interrupted during serial operations - exit gracefully
                break;
            }
            catch (Exception e)
            {
                if (!running)
                {
                    // Still shutting down - exit loop silently instead of logging pointless error
                    break;
                }

                // Only port-level errors start a reconnect. Anything else just flushes input and
                // the loop carries on with the next packet.
                bool needsReconnect = e is InvalidOperationException || e is IOException;

                if (needsReconnect && !IsReconnecting)
                {
                    Logger.Error("Serial port error: " + e.Message);
                    TryReconnect();
                }
                else
                {
                    Logger.Error("Error in sender processor: " + e.Message);
                    try { serialPort?.DiscardInBuffer(); } catch { }
                }
            }
        }
    }

    private enum ProcessResult
    {
        Incomplete,
        Success,
        MultiplePackets,
        Error
    }

    // This is a bit sloppy. All packets need start and end bytes. There are cases
    // where incomplete and multiple responses are received.
    private ProcessResult processRxBuffer(string buff)
    {
        if (string.IsNullOrEmpty(buff))
            return ProcessResult.Incomplete;

        byte[] bytes = System.Text.Encoding.ASCII.GetBytes(buff);

        int buffLength = bytes.Length;
        bool hasStxEtx = bytes.Contains(Protocol.STX) && bytes.Contains(Protocol.ETX);
        
        // Count STX bytes to detect multiple packets in one read
        int stxCount = 0;
        for (int i = 0; i < buffLength; i++)
        {
            if (bytes[i] == Protocol.STX)
                stxCount++;
        }
        bool hasMultiplePackets = stxCount > 1;
        
        if (hasMultiplePackets)
        {
            Logger.Info($"Received {stxCount} packets in one read - processing first");
        }

        // Any message longer than a few bytes should have STX and ETX
        // Single byte responses are ACK or NAK
        if (hasStxEtx)
        {
            // Find first STX
            int stxIndex = -1;
            for (int i = 0; i < buffLength; i++)
            {
                if (bytes[i] == Protocol.STX)
                {
                    stxIndex = i;
                    break;
                }
            }

            if (stxIndex == -1)
            {
                return ProcessResult.Incomplete;
            }

            // Find ETX after STX
            int etxIndex = -1;
            for (int i = stxIndex + 1; i < buffLength; i++)
            {
                if (bytes[i] == Protocol.ETX)
                {
                    etxIndex = i;
                    break;
                }
            }

            if (etxIndex == -1)
            {
                // Incomplete packet - wait for ETX in next read
                return ProcessResult.Incomplete;
            }

            // Check if there is data after ETX for the checksum
            if (etxIndex + 1 >= buffLength)
            {
                // Incomplete packet - wait for full checksum
                return ProcessResult.Incomplete;
            }

            // Extract message body
            List<byte> messageBytes = new List<byte>();
            for (int i = stxIndex + 1; i < etxIndex; i++)
            {
                messageBytes.Add(bytes[i]);
            }

            if (messageBytes.Count == 0)
            {
                Logger.Warn("Empty message in packet: " + buff);
                return ProcessResult.Error;
            }

            // Create and validate response
            var resp = new GenericResponse(messageBytes.ToArray(), CurrentChannel);
            if (!resp.IsValid())
            {
                Logger.Warn("Invalid response received: " + buff);
                _consecutiveInvalidPackets++;
                return ProcessResult.Error;
            }

            processResponse(resp);
            _consecutiveInvalidPackets = 0;

            return hasMultiplePackets ? ProcessResult.MultiplePackets : ProcessResult.Success;
        }

        // Check for ACK
        if (bytes.Contains(Protocol.ACK))
        {
            // ACK received - reset consecutive invalid packet counter
            _consecutiveInvalidPackets = 0;
            return ProcessResult.Success;
        }

        if (bytes.Contains(Protocol.NAK))
        {
            Logger.Error("The machine responded with NAK");
            _consecutiveInvalidPackets++;
            // Still return success to clear the queued packet
            // Note: NAK don't mean the machine did not get the message, it just did not understood it.
            return ProcessResult.Success;
        }

        // Partial/incomplete data, continue waiting
        return ProcessResult.Incomplete;
    }

    private void processResponse(GenericResponse response)
    {
        try
        {
            switch (response.getType())
            {
                // Calibration is added to readings and floored; UploadSetPoint subtracts it again,
                // so the UI works in calibrated degrees.
                case "SP":
                    // Set up calibration way - SETPOINT + CALIBRATION
                    CurrentSetPoint =
                        Math.Floor(Convert.ToDecimal(response.getValue(), CultureInfo.GetCultureInfo("en")) + ThermocoupleCalibration);
                    break;

                case "PV": // Process variable / Current temp.
                    if (LastQueuedRequest == null)
                    {
                        // This will never happen
                        CurrentTemperature =
                            Math.Floor(Convert.ToDecimal(response.getValue(), CultureInfo.GetCultureInfo("en")) +
                                       ThermocoupleCalibration);
                        break;
                    }

                    // The reply has no address of its own, so it is matched to the last queued
                    // request's address, which may not be the request this reply belongs to.
                    if (LastQueuedRequest.getAddress() == TopHeaterAddress)
                    {
                        CurrentTemperature =
                            Math.Floor(Convert.ToDecimal(response.getValue(), CultureInfo.GetCultureInfo("en")) + ThermocoupleCalibration);
                        break;
                    }

                    if (LastQueuedRequest.getAddress() == BottomHeaterAddress)
                    {
                        CurrentBedTemperature =
                            Convert.ToDecimal(response.getValue(), CultureInfo.GetCultureInfo("en"));
                        break;
                    }

                    // this should not happen either
                    Logger.Warn("PV Update with incorrect address.");
                    break;

                case "OP": // Output power
                    CurrentOutputPower = Convert.ToDecimal(response.getValue(), CultureInfo.GetCultureInfo("en"));
                    break;

                case "XP": // Proportional band
                    CurrentPIDPValue = Convert.ToDecimal(response.getValue(), CultureInfo.GetCultureInfo("en"));
                    break;

                case "TI": // Integral time
                    CurrentPIDIValue = Convert.ToDecimal(response.getValue(), CultureInfo.GetCultureInfo("en"));
                    break;

                case "TD": // Derivative time
                    CurrentPIDDValue = Convert.ToDecimal(response.getValue(), CultureInfo.GetCultureInfo("en"));
                    break;

                case "P2":
                    CurrentBedTemperature = Convert.ToDecimal(response.getValue().Trim(), CultureInfo.GetCultureInfo("en"));
                    break;
            }
        }
        catch (Exception ex)
        {
            Logger.Error("Error processing response type " + response.getType() + ": " + ex.Message);
            // Do not rethrow: responses arrive on the background poll thread.
            // The error is already logged above for debugging.
        }
    }

    /// <summary>
    /// CurrentChannel is set after the delay, but the switch is only queued at that point, not
    /// confirmed as sent.
    /// </summary>
    private void SwitchToChannel(string channel, string address)
    {
        Send(new SwitchToChannel(channel, address));
        // Give the machine time to switch to the new channel internally
        Thread.Sleep(100);
        CurrentChannel = channel;
    }

    /// <summary>
    /// Drains pending polls first so the channel switch and start are not delayed behind them.
    /// </summary>
    public void Start(string channel)
    {
        WaitForQueueToDrain(1000);

        // IMPORTANT: Switch channel FIRST before any other commands
        SwitchToChannel(channel, TopHeaterAddress);
        
        Thread.Sleep(100); // Short delay before sending start
        Send(new StartProcess(TopHeaterAddress));
        
        // Give time for process to actually start before allowing poll loop to read ST (IDLE)
        Thread.Sleep(100);

        IsRunning = true;
    }

    public void Stop()
    {
        IsRunning = false;

        WaitForQueueToDrain(1000);

        Send(new StopProcess(TopHeaterAddress));
        
        // Give the machine a moment to process the stop command
        // Before allowing poll loop to read the machine status (ST command)
        // to avoid a stale "Running" state being read while channel is being switched.
        // Command is 7bytes
        // Break rate of 38400, means it takes only 2ms to send the command. 
        // Conclusion extra 150ms is super safe and fast enough. 
        Thread.Sleep(150);
    }

    public void Pause()
    {
        Send(new PauseProcess(TopHeaterAddress));
    }

    public void Unpause()
    {
        Send(new StartProcess(TopHeaterAddress));
    }

    public void UploadRampValue(string channel, string step, string value)
    {
        // Ensure we're on the correct channel
        if (CurrentChannel != channel)
        {
            SwitchToChannel(channel, TopHeaterAddress);
        }
        
        SendWithDelay(new SetRampValue(value, step, TopHeaterAddress), 75);
    }

    public void UploadSetPoint(string channel, string step, string value)
    {
        // Ensure we're on the correct channel
        if (CurrentChannel != channel)
        {
            SwitchToChannel(channel, TopHeaterAddress);
        }
        
        // Throws on non-integer text. Example: with calibration 3.7 and a value of 250, the device
        // receives 247.
        int valueInt = Convert.ToInt32(value);

        // Just subtract calibration before sending
        // Don't store state or interfere with UI
        valueInt -= (int) Math.Floor(ThermocoupleCalibration);

        string valueCalibrated = valueInt.ToString();

        SendWithDelay(new SetStepTemperature(valueCalibrated, step), 75);
    }

    public void UploadDwellTime(string channel, string step, string value)
    {
        // Ensure we're on the correct channel
        if (CurrentChannel != channel)
        {
            SwitchToChannel(channel, TopHeaterAddress);
        }
        
        SendWithDelay(new SetDwellTime(value, step, TopHeaterAddress), 75);
    }

    public void UploadHbValue(string channel, string value)
    {
        // Ensure we're on the correct channel
        if (CurrentChannel != channel)
        {
            SwitchToChannel(channel, TopHeaterAddress);
        }
        
        SendWithDelay(new SetHbValue(value, TopHeaterAddress), 75);
    }

    public void LogInfo(string message)
    {
        Logger.Info(message);
    }

    public void LogError(string message)
    {
        Logger.Error(message);
    }
}
