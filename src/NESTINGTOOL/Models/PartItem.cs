namespace NESTINGTOOL.Models
{
    /// <summary>
    /// One physical part to place. A parts-list row with quantity N gives N items, each with its own
    /// OriginalIndex.
    /// </summary>
    public class PartItem
    {
        public string PartID { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Thickness { get; set; }
        public string OrderNo { get; set; }
        public string LotNo { get; set; }

        /// <summary>
        /// Position in the input list; solvers and the validator match parts by it.
        /// </summary>
        public int OriginalIndex { get; set; }

        public bool IsPlaced { get; set; }

        /// <summary>
        /// Sort key set by ThicknessSolver before ordering.
        /// </summary>
        public double DifficultyScore { get; set; }

        public double Area => Width * Height;

        public PartItem Clone() => (PartItem)MemberwiseClone();
    }
}
