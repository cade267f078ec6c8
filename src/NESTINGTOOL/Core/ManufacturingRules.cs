namespace NESTINGTOOL.Core;

/// <summary>
/// Su jeti ve toplaşsal bıçkı için ortak kurallar.
/// </summary>
public static class ManufacturingRules
{
    public const double GEOMETRY_TOLERANCE = 0.001;

    /// <summary>
    /// Smallest end loss allowed, in the same length unit as the layout.
    /// </summary>
    public const double MIN_END_LOSS = 1.0;
}
