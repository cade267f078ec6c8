using NESTINGTOOL.Services;
using System.Security.Cryptography;
using System.Text.Json;

namespace NESTINGTOOL.Licensing;

/// <summary>
/// Trial states; every value except Active means the trial cannot be used.
/// </summary>
internal enum TrialStatus
{
    Active,
    Expired,
    Tampered,
    ClockRollback,
}

/// <summary>
/// The trial's state at this run; DaysLeft counts from today to the trial's last day.
/// </summary>
internal sealed record TrialResult(TrialStatus Status, int DaysLeft);
