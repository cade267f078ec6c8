/*
 * Loads and saves the user's machine profiles as one indented JSON file under the application-data
 * folder, and also exposes three built-in profiles held in memory. LoadUserProfiles and
 * SaveUserProfiles share one lock, so inside this process a load never overlaps a write. Built-in
 * profiles reach the file only if a caller includes them in the list passed to SaveUserProfiles.
 */
using System.Text.Json;
using NESTINGTOOL.Analytics;

namespace NESTINGTOOL.Core;

internal static class MachineProfileManager
{
    private static readonly string _folderPath =
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "DorveRen", "ToolPathAnalyzer", "MachineProfiles");

    private static readonly string _profilesPath = Path.Combine(_folderPath, "user_machine_profiles.json");
    private static readonly JsonSerializerOptions _jsonOptions = new()
    {
        WriteIndented = true
    };
    /// <summary>
    /// Serialises file access between the load and save methods across threads of this process.
    /// </summary>
    private static readonly object _fileLock = new();

    /// <summary>
    /// IsBuiltIn is marked JsonIgnore on MachineProfile, so any profile written to the file is read
    /// back with IsBuiltIn false.
    /// </summary>
    internal static readonly MachineProfile[] BuiltInProfiles =
    [
        new MachineProfile
        {
            Name = "Lazer Alovu 2_0_3 mm",
            IsBuiltIn = true,
            Config = new MachiningConfig
            {
                MachineType = MachineType.BandSaw,
                FeedRate = 3000, CuttingDepth = 999, SpindleSpeed = 3000,
                ToolDiameter = 4, SafetyFactor = 1.2, SetupTimePerLayer = 10,
                CostPerMinute = 109.4
            }
        },
        new MachineProfile
        {
            Name = "Su Sıxan 1_2 mm",
            IsBuiltIn = true,
            Config = new MachiningConfig
            {
                MachineType = MachineType.Waterjet,
                FeedRate = 150, CuttingDepth = 999, SpindleSpeed = 300,
                ToolDiameter = 1.2, SafetyFactor = 1.15, SetupTimePerLayer = 15,
                CostPerMinute = 180
            }
        },
        new MachineProfile
        {
            Name = "Tel_0_3 mm",
            IsBuiltIn = true,
            Config = new MachiningConfig
            {
                MachineType = MachineType.WireEDM,
                FeedRate = 3, CuttingDepth = 999, SpindleSpeed = 0,
                ToolDiameter = 0.3, SafetyFactor = 1.05, SetupTimePerLayer = 20,
                CostPerMinute = 250
            }
        }
    ];

    internal static List<MachineProfile> LoadUserProfiles()
    {
        lock (_fileLock)
        {
            // A missing file is normal on first use and yields an empty list without logging.
            if (!File.Exists(_profilesPath)) return [];
            try
            {
                // A JSON null document deserialises to null and becomes an empty list.
                return JsonSerializer.Deserialize<List<MachineProfile>>(
                    File.ReadAllText(_profilesPath)) ?? [];
            }
            catch (Exception ex)
            {
                // Unreadable or malformed files are logged and treated as empty, so a later save
                // replaces their content.
                AppLogger.LogWarning($"[MachineProfileManager] Failed to load user profiles: {ex.Message}");
                return [];
            }
        }
    }

    internal static void SaveUserProfiles(List<MachineProfile> profiles)
    {
        lock (_fileLock)
        {
            // Creates the folder on first save. Write failures are not caught and propagate to the
            // caller.
            if (!Directory.Exists(_folderPath)) Directory.CreateDirectory(_folderPath);
            File.WriteAllText(_profilesPath, JsonSerializer.Serialize(profiles, _jsonOptions));
        }
    }
}
