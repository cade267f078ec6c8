namespace NESTINGTOOL.Models
{
    /// <summary>
    /// One sheet-sized layer of placements. Its thickness is that of its thickest part; areas are
    /// in mm², volumes in mm³ and yields are fractions of the material area or volume.
    /// </summary>
    public class LayoutLayer
    {
        public string LayerID { get; set; }
        public int LayerNo { get; set; }
        public double Thickness { get; set; }
        public List<Placement> Placements { get; set; } = new List<Placement>();
        public List<FreeRectangle> FreeRectangles { get; set; } = new List<FreeRectangle>();
        public List<CutLine> CutLines { get; set; } = new List<CutLine>();
        public double UsedArea { get; set; }
        public double YieldRate { get; set; }
        public double UsedVolume { get; set; }
        public double VolumeYield { get; set; }

        /// <summary>
        /// Sets the area and volume figures from the placements against the given material area.
        /// </summary>
        public void RecalculateVolumeStats(double materialArea)
        {
            UsedArea = Placements.Sum(p => p.Width * p.Height);
            UsedVolume = Placements.Sum(p => p.Width * p.Height * p.ActualThickness);
            YieldRate = materialArea > 0 ? UsedArea / materialArea : 0;
            double layerVolume = materialArea * Thickness;
            VolumeYield = layerVolume > 0 ? UsedVolume / layerVolume : 0;
        }

        /// <summary>
        /// A copy whose placement, free rectangle and cut line lists can change without touching
        /// this layer.
        /// </summary>
        public LayoutLayer Clone()
        {
            var clone = (LayoutLayer)MemberwiseClone();
            clone.Placements = Placements.Select(p => p.Clone()).ToList();
            clone.FreeRectangles = FreeRectangles
                .Select(r => new FreeRectangle { X = r.X, Y = r.Y, Width = r.Width, Height = r.Height, IsValid = r.IsValid })
                .ToList();
            clone.CutLines = new List<CutLine>(CutLines);
            return clone;
        }
    }
}
