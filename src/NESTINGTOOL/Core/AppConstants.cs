/*
 * Exposes the current NestingContext's material and cutting settings as static properties; each
 * read goes to NestingContext.Current anew, so values follow whichever context is current.
 */
namespace NESTINGTOOL.Core;

public static class AppConstants
{
    public static double MATERIAL_WIDTH => NestingContext.Current.MaterialWidth;
    public static double MATERIAL_HEIGHT => NestingContext.Current.MaterialHeight;
    public static double MATERIAL_THICKNESS => NestingContext.Current.MaterialThickness;
    public static double CUTTER_LOSS => NestingContext.Current.CutterLoss;
    public static double PART_CLEARANCE => NestingContext.Current.PartClearance;
    public static double MATERIAL_OFFSET => NestingContext.Current.MaterialOffset;

    public static double MATERIAL_TOTAL_AREA
    {
        get
        {
            // Recomputed on each access, e.g. width 1000 and height 500 give 500000.
            return MATERIAL_WIDTH * MATERIAL_HEIGHT;
        }
    }

    public static bool USE_GUILLOTINE => NestingContext.Current.UseGuillotine;
}
