using System.Text.Json.Serialization;
using NESTINGTOOL.Analytics;

namespace NESTINGTOOL.Core;

/// <summary>
/// Reusable machine profile stored in the user's application data folder.
/// </summary>
public class MachineProfile
{
    /// <summary>
    /// The built-in flag is never written to JSON, so profiles loaded from the user file always
    /// read as not built-in.
    /// </summary>
    [JsonIgnore]
    public bool IsBuiltIn { get; init; }

    /// <summary>
    /// The default name matches the first built-in profile.
    /// </summary>
    [JsonPropertyName("name")]
    public string Name { get; set; } = "Lazer Alovu 2_0_3 mm";

    [JsonPropertyName("config")]
    public MachiningConfig Config { get; set; } = new();
}
