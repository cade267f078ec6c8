namespace NESTINGTOOL.Services;

/// <summary>
/// Where the program keeps its own state: a folder under the user's application data.
/// </summary>
internal static class AppPaths
{
    internal static string AppDataFolder { get; set; } =
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Core.AppInfo.DisplayName);

    internal static string TrialStatePath => Path.Combine(AppDataFolder, "trial.json");
}
