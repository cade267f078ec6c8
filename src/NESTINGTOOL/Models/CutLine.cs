namespace NESTINGTOOL.Models
{
    /// <summary>
    /// A straight guillotine cut from (X1, Y1) to (X2, Y2) on a layer.
    /// </summary>
    public record CutLine(double X1, double Y1, double X2, double Y2);
}
