using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using NESTINGTOOL.Licensing;
using NESTINGTOOL.Services;

namespace BlockSupport;

/// <summary>
/// The trial used when there is no licence file. The first run starts it; its state (first day,
/// last run) is a file under AppPaths, sealed with a SHA-256 digest over its fields and this
/// machine's ID, so an edited, copied or unreadable file reads as tampered.
/// </summary>
internal static class TrialGuard
{
    internal const int TrialDays = 30;

    private sealed record TrialState(DateTime FirstRunUtc, DateTime LastRunUtc, string Digest);

    internal static TrialResult Check() => Check(DateTime.UtcNow);

    /// <summary>
    /// Active with the days left (and the run recorded), Expired after the last day, Tampered when
    /// the state can't be read or its digest does not match, ClockRollback when now is before the
    /// last recorded run.
    /// </summary>
    internal static TrialResult Check(DateTime nowUtc)
    {
        string path = AppPaths.TrialStatePath;
        if (!File.Exists(path))
        {
            Save(path, nowUtc, nowUtc);
            return new TrialResult(TrialStatus.Active, TrialDays);
        }

        TrialState state;
        try
        {
            state = JsonSerializer.Deserialize<TrialState>(File.ReadAllText(path));
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or JsonException)
        {
            return new TrialResult(TrialStatus.Tampered, 0);
        }
        if (state == null || state.Digest != Digest(state.FirstRunUtc, state.LastRunUtc))
            return new TrialResult(TrialStatus.Tampered, 0);
        if (nowUtc < state.LastRunUtc)
            return new TrialResult(TrialStatus.ClockRollback, 0);

        DateTime endUtc = state.FirstRunUtc.AddDays(TrialDays);
        if (nowUtc >= endUtc)
            return new TrialResult(TrialStatus.Expired, 0);

        Save(path, state.FirstRunUtc, nowUtc);
        return new TrialResult(TrialStatus.Active, (int)Math.Ceiling((endUtc - nowUtc).TotalDays));
    }

    private static void Save(string path, DateTime firstRunUtc, DateTime lastRunUtc)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, JsonSerializer.Serialize(
            new TrialState(firstRunUtc, lastRunUtc, Digest(firstRunUtc, lastRunUtc))));
    }

    private static string Digest(DateTime firstRunUtc, DateTime lastRunUtc)
    {
        string fields = string.Join("|",
            firstRunUtc.ToString("O", CultureInfo.InvariantCulture),
            lastRunUtc.ToString("O", CultureInfo.InvariantCulture),
            HardwareId.Get());
        return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(fields)));
    }
}
