/*
 * Drives the top heater by turning each start, stop, pause or upload call into one request
 * addressed to TopHeaterAddress. The channel arguments are accepted but not used. IsRunning is set
 * only by Start and Stop, so Pause and Unpause leave it unchanged.
 */
using System;
using IR6500Com.Messages;

namespace IR6500Com;

public class ArchiRail : AbstractRail
{
    public ArchiRail()
    {
        Logger.Info("Archi Rail started.");
    }

    public void Start(string channel)
    {
        Send(new StartProcess(TopHeaterAddress));
        IsRunning = true;
    }

    public void Stop()
    {
        IsRunning = false;
        Send(new StopProcess(TopHeaterAddress));
    }

    public void Pause()
    {
        Send(new PauseProcess(TopHeaterAddress));
    }

    /// <summary>
    /// Resumes by sending the same StartProcess request that Start uses.
    /// </summary>
    public void Unpause()
    {
        Send(new StartProcess(TopHeaterAddress));
    }

    public void UploadRampValue(string channel, string step, string value)
    {
        Send(new SetRampValue(value, step, TopHeaterAddress));
    }

    public void UploadSetPoint(string channel, string step, string value)
    {
        // SetStepTemperature is built without a heater address, unlike the other upload requests.
        Send(new SetStepTemperature(value, step));
    }

    public void UploadDwellTime(string channel, string step, string value)
    {
        Send(new SetDwellTime(value, step, TopHeaterAddress));
    }

    public void UploadHbValue(string channel, string value)
    {
        Send(new SetHbValue(value, TopHeaterAddress));
    }

    public void Send(AL808Request request)
    {
        // A request whose packet has zero length returns before the try block and is never logged.
        if (request.getDataToSend().length == 0)
            return; // no data to send

        try
        {
            _ = request.getDataToSend();
        }
        catch (Exception exception)
        {
            Logger.Error(exception);
            Logger.Error("Error sending packet " + request.ToString());
            throw;
        }
    }
}
