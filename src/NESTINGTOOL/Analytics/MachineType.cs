/*
 * Lists machine kinds, with None first so an unset value is None.
 */
namespace NESTINGTOOL.Analytics;

public enum MachineType
{
    None,
    BandSaw,
    Waterjet,
    WireEDM,
}
