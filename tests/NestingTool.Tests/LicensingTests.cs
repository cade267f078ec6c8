/*
 * Drives TrialGuard.Check with explicit times measured from a fixed UTC start, so day counts never
 * depend on the real clock. Each test sets AppPaths.AppDataFolder to its own new folder and
 * deletes that folder afterwards. The tests cover the countdown, expiry, an edited state file, a
 * clock set back, and which licence modes a trial allows.
 */
using BlockSupport;
using NESTINGTOOL.Licensing;
using NESTINGTOOL.Services;
using Xunit;

namespace NestingTool.Tests;

/// <summary>
/// The trial's state lives in a temporary folder for each test, never the user's own.
/// </summary>
public sealed class LicensingTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory().FullName;
    private static readonly DateTime Start = new DateTime(2026, 12, 1, 9, 0, 0, DateTimeKind.Utc);

    public LicensingTests() => AppPaths.AppDataFolder = _folder;

    public void Dispose() => Directory.Delete(_folder, recursive: true);

    [Fact]
    public void Fresh_trial_is_active_with_all_its_days_and_counts_down()
    {
        Assert.Equal(new TrialResult(TrialStatus.Active, TrialGuard.TrialDays), TrialGuard.Check(Start));
        // Ten days after the start, TrialDays - 10 days remain.
        Assert.Equal(new TrialResult(TrialStatus.Active, TrialGuard.TrialDays - 10), TrialGuard.Check(Start.AddDays(10)));
    }

    [Fact]
    public void Trial_past_its_last_day_is_expired()
    {
        // The first Check records the start of the trial.
        TrialGuard.Check(Start);

        // Exactly TrialDays after the start is already expired.
        Assert.Equal(TrialStatus.Expired, TrialGuard.Check(Start.AddDays(TrialGuard.TrialDays)).Status);
    }

    [Fact]
    public void Edited_or_unreadable_state_file_is_tampered()
    {
        TrialGuard.Check(Start);
        string text = File.ReadAllText(AppPaths.TrialStatePath);
        // Only the recorded date changes, yet Check reports tampering, so the state file is
        // checked against more than its readable text.
        File.WriteAllText(AppPaths.TrialStatePath, text.Replace("2026-12-01", "2027-01-01"));
        Assert.Equal(TrialStatus.Tampered, TrialGuard.Check(Start.AddDays(1)).Status);

        File.WriteAllText(AppPaths.TrialStatePath, "not a trial state");
        Assert.Equal(TrialStatus.Tampered, TrialGuard.Check(Start.AddDays(1)).Status);
    }

    [Fact]
    public void Clock_set_back_before_the_last_run_is_refused()
    {
        // The check at day 5 is recorded as the last run, and a later check at day 4 lies before
        // it.
        TrialGuard.Check(Start.AddDays(5));

        Assert.Equal(TrialStatus.ClockRollback, TrialGuard.Check(Start.AddDays(4)).Status);
    }

    [Fact]
    public void Active_trial_runs_the_A_and_B_modes_and_refuses_those_that_run_C()
    {
        // AUTO runs logics A and B, which a trial allows; high precision stays off.
        LicenseInfo auto = LicenseValidator.Validate("AUTO");
        Assert.True(auto.IsValid && auto.IsTrial && !auto.IsHighPrecisionEnabled);

        Assert.False(LicenseValidator.Validate("FULL").IsValid);
    }
}
