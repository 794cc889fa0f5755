/*
 * Applies incoming command requests to a Bliss2Settings object: each public method writes fields
 * on the passed settings in place and returns that same instance. Auto, off and permanent manual
 * mode replace the primary mode and clear the manual timer. Auto and off also drop the future
 * program, but only while its window covers the current UTC time. Manual mode with a timer end
 * sets only the manual timer. The remaining methods overwrite a single field each.
 */
using System;
using GarlaVia.Mobile;
using PelraRio.Grpc.Common.Model.V1;
using Google.Protobuf.WellKnownTypes;

namespace GarlaVia;

public static class Bliss2ConfigurationUpdater
{
    public static Bliss2Settings SetSchedule(SetScheduleCommandRequest request, Bliss2Settings currentSettings,
        string? unused /* unused by B2 */)
    {
        currentSettings.AutomaticSchedule = request.ToBliss2Model();
        return currentSettings;
    }

    public static Bliss2Settings SetModeAuto(
        SetModeAutoCommandRequest request,
        Bliss2Settings currentSettings,
        string? unused /* unused by B2 */)
    {
        currentSettings.Primary = new Bliss2PrimaryModeParameters
        {
            Mode = Bliss2Mode.Automatic, ManualSetPoint = Bliss2Temperature.None
        };
        currentSettings.ManualTimer = null;
        // A future program whose window has not begun, or has already ended, survives the switch
        // to automatic; only one running right now is removed.
        if (IsFutureProgActive(currentSettings.FutureProgram))
            currentSettings.FutureProgram = null;

        return currentSettings;
    }

    public static Bliss2Settings SetModeOff(
        SetModeOffCommandRequest request,
        Bliss2Settings currentSettings,
        string? unused /* unused by B2 */)
    {
        currentSettings.Primary = new Bliss2PrimaryModeParameters
        {
            Mode = Bliss2Mode.Off,
            ManualSetPoint = Bliss2Temperature.None
        };
        currentSettings.ManualTimer = null;
        if (IsFutureProgActive(currentSettings.FutureProgram))
            currentSettings.FutureProgram = null;

        return currentSettings;
    }

    private static bool IsFutureProgActive(Bliss2FutureProgramParameters? futureProgram)
    {
        // A null program counts as inactive, so callers can pass the field without checking it
        // first.
        if (null == futureProgram) return false;
        var now = DateTime.UtcNow;
        // Both bounds are inclusive: with Start 10:00 and Stop 12:00 UTC, a call at exactly 12:00
        // still returns true.
        if (now >= futureProgram.Start.ToUniversalTime() && now <= futureProgram.Stop.ToUniversalTime())
            return true;

        return false;
    }

    public static Bliss2Settings SetModeManual(
        SetModeManualCommandRequest request,
        Bliss2Settings currentSettings,
        string? timezone)
    {
        var b2Setpoint = request.SetPoint.ToModel();

        // With a timer end, Primary and FutureProgram are left as they were and only the timer is
        // replaced. Without one, manual mode becomes the permanent primary mode and both the
        // future program and any timer are cleared.
        if (null != request.TimerEnd)
        {
            // The protobuf timestamp is passed through GetTzDateTime with the caller's timezone
            // and then truncated; the timezone string is only read on this path.
            var end = request.TimerEnd.ToDateTime().GetTzDateTime(timezone).Truncate();
            currentSettings.ManualTimer = new Bliss2ManualTimerParameters
            {
                SetPoint = b2Setpoint,
                Fallback = new// Must have a fallback state in case of loss of timer
                    Bliss2PrimaryModeParameters
                    {
                        Mode = request.FallbackMode.ToModel(),
                        ManualSetPoint = request.FallbackSetPoint?.ToModel() ?? default,
                    },
                Stop = end
            };
        }
        else
        {
            currentSettings.Primary = new Bliss2PrimaryModeParameters
            {
                Mode = Bliss2Mode.Manual,
                ManualSetPoint = b2Setpoint,
            };
            currentSettings.FutureProgram = null;
            currentSettings.ManualTimer = null;
        }

        return currentSettings;
    }

    public static Bliss2Settings SetFutureProgram(
        SetFutureProgramCommandRequest request,
        Bliss2Settings currentSettings)
    {
        var setpoint = request.SetPoint.ToModel();
        // Only the future program is replaced; Primary and ManualTimer keep their current values.
        currentSettings.FutureProgram = new Bliss2FutureProgramParameters
        {
            Start = request.From.ToDateTime(),
            Stop = request.To.ToDateTime(),
            Fallback = new Bliss2PrimaryModeParameters
            {
                Mode = request.FallbackMode.ToModel(),
                ManualSetPoint = request.FallbackSetPoint?.ToModel() ?? default,
            },
            Mode = new Bliss2PrimaryModeParameters
            {
                ManualSetPoint = setpoint,
                Mode = Bliss2Mode.Manual,
            }
        };

        return currentSettings;
    }

    public static Bliss2Settings SetTemperatureDifferential(
        SetTemperatureDifferentialCommandRequest request,
        Bliss2Settings currentSettings)
    {
        // The differential keeps the request's own unit, not the settings' UnitOfMeasure.
        currentSettings.ThermalDifferential =
            new Bliss2Temperature(request.TemperatureDifferential, request.UnitOfMeasure.ToBlissUnitOfMeasure(), 0);
        return currentSettings;
    }

    public static Bliss2Settings SetUnitOfMeasure(
        SetUnitOfMeasureCommandRequest request,
        Bliss2Settings currentSettings)
    {
        // Only the unit field changes here; temperatures already stored are not converted.
        currentSettings.UnitOfMeasure = request.UnitOfMeasure.ToBlissUnitOfMeasure();
        return currentSettings;
    }

    public static Bliss2Settings SetSeason(
        SetSeasonCommandRequest request,
        Bliss2Settings currentSettings)
    {
        currentSettings.Season =  request.Season.ToBlissSeason();
        return currentSettings;
    }
}
