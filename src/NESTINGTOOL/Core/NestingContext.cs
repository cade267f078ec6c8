using System.Text.Json;

namespace NESTINGTOOL.Core;

/// <summary>
/// Programın qlobal qurğu və sinfi sabitlərini saxlayan məntiqi context singleton-u.
/// AsyncLocal üzərində saxlanılır — paralel işləyən axınlarda hər biri üçün izolə edilmiş surətdə qalmağı təmin edir.
/// </summary>
internal static class NestingContext
{
    /// <summary>
    /// Each async flow has its own settings slot; a value set in one flow does not leak into a
    /// parallel one, but child tasks inherit the parent's value.
    /// </summary>
    private static readonly System.Threading.AsyncLocal<NestingSettings?> _settings = new();

    /// <summary>
    /// Cari asinxron axının standart <see cref="NestingSettings"/> konteksti.
    /// </summary>
    internal static NestingSettings Current => _settings.Value ??= new NestingSettings();

    /// <summary>
    /// Cari istehsal/yoxlama axını üçün <see cref="Current"/>-u izolə edilmiş konteksə təyin edir.
    /// </summary>
    internal static void SetContext(NestingSettings s) => _settings.Value = s;

    /// <summary>
    /// Diskdəki JSON faylından axının standart <see cref="NestingSettings"/> konteksini yükləyir.
    /// </summary>
    internal static NestingSettings LoadFromJson(string path)
        => JsonSerializer.Deserialize<NestingSettings>(File.ReadAllText(path)) ?? new NestingSettings();

    /// <summary>
    /// Verilmiş <see cref="NestingSettings"/> konteksini <c>path</c> JSON faylına yazır.
    /// </summary>
    internal static void SaveToJson(NestingSettings s, string path)
    {
        var opts = new JsonSerializerOptions { WriteIndented = true };
        string json = JsonSerializer.Serialize(s, opts);
        File.WriteAllText(path, json);
    }
}
