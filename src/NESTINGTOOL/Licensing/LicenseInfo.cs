namespace NESTINGTOOL.Licensing;

/// <summary>
/// The outcome of the licence check: whether the program may run, and what the licence or trial
/// allows.
/// </summary>
internal sealed class LicenseInfo
{
    public bool IsValid { get; init; }
    public string Message { get; init; }
    public string Plan { get; init; }
    public string CustomerName { get; init; }
    public DateTime? ExpiresAt { get; init; }
    public bool IsExpiringSoon { get; init; }
    public bool IsTrial { get; init; }
    public int TrialDaysLeft { get; init; }
    public bool IsHighPrecisionEnabled { get; init; }
    public bool IsOutputWatermarked { get; init; }

    /// <summary>
    /// The licence in force for this run, once the start has accepted it.
    /// </summary>
    internal static LicenseInfo Current { get; private set; }

    internal static void SetCurrent(LicenseInfo info) => Current = info;
}
