/*
 * Holds the position and size of a rectangle, flagged valid by default.
 */
namespace NESTINGTOOL.Models
{
    // Cement File:NESTINGTOOL/Models/FreeRectangle.cs
    public class FreeRectangle
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public bool IsValid { get; set; } = true;
    }
}
