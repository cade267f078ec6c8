using System.ComponentModel;

namespace NESTINGTOOL.Algorithms;

public enum PackingAlgorithmType
{
    [Description("MaxRects")]
    MaxRects,
    [Description("Guillotine")]
    Guillotine,
}

public static class PackingAlgorithmTypeExtensions
{
    /// <summary>
    /// The Description attribute's text, or the member name where it has none.
    /// </summary>
    public static string GetDescription(this PackingAlgorithmType type) =>
        typeof(PackingAlgorithmType).GetField(type.ToString())
            ?.GetCustomAttributes(typeof(DescriptionAttribute), false)
            .OfType<DescriptionAttribute>().FirstOrDefault()?.Description ?? type.ToString();
}
