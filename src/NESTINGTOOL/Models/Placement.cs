namespace NESTINGTOOL.Models
{
    /// <summary>
    /// A part laid on a layer: its position and size on the sheet (width and height already swapped
    /// when rotated) and the part data it came from.
    /// </summary>
    public class Placement
    {
        public string PartID { get; set; }
        public int OriginalIndex { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public bool IsRotated { get; set; }
        public double ActualThickness { get; set; }
        public string Algorithm { get; set; }
        public string OrderNo { get; set; }
        public string LotNo { get; set; }

        /// <summary>
        /// 1-based order of the placement within its layer.
        /// </summary>
        public int PlacementNo { get; set; }

        public Placement Clone() => (Placement)MemberwiseClone();
    }
}
