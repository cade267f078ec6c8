namespace NESTINGTOOL.Models
{
    /// <summary>
    /// A parts-list row that was not read into parts, with the quantity it stood for and why.
    /// </summary>
    public record SkippedPart(string PartID, int Quantity, string Reason);
}
