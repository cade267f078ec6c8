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
