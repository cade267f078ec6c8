namespace NESTINGTOOL.Core;

/// <summary>
/// Console log of the run. Info, warning and error lines are also raised through OnLog, and the
/// warnings and errors are counted for PrintSummary.
/// </summary>
public static class AppLogger
{
    private static int _warningCount;
    private static int _errorCount;

    public static event Action<string, LogLevel> OnLog;

    public static void LogInfo(string message) => Write(LogLevel.Info, message);

    public static void LogWarning(string message)
    {
        Interlocked.Increment(ref _warningCount);
        Write(LogLevel.Warning, message);
    }

    public static void LogError(string message)
    {
        Interlocked.Increment(ref _errorCount);
        Write(LogLevel.Error, message);
    }

    /// <summary>
    /// A diagnostic line: printed, but neither raised nor counted.
    /// </summary>
    public static void LogInternal(string message) => Console.WriteLine($"[DEBUG] {message}");

    public static void PrintSummary() =>
        Console.WriteLine($"[SUMMARY] {_warningCount} warning(s), {_errorCount} error(s)");

    private static void Write(LogLevel level, string message)
    {
        Console.WriteLine($"[{level.ToString().ToUpperInvariant()}] {message}");
        OnLog?.Invoke(message, level);
    }
}
