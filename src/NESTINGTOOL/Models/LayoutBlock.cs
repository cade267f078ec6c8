namespace NESTINGTOOL.Models
{
    /// <summary>
    /// Layers stacked into one block of material. AccumulatedThickness is the layers plus the
    /// cutter losses between them; a block closed with the reduced end loss is sealed.
    /// </summary>
    public class LayoutBlock
    {
        public string BlockID { get; set; }
        public List<LayoutLayer> Layers { get; set; } = new List<LayoutLayer>();
        public double AccumulatedThickness { get; set; }
        public bool IsSealed { get; set; }
        public double UsedArea { get; set; }
        public double YieldRate { get; set; }
        public double UsedVolume { get; set; }
        public double VolumeYield { get; set; }
        public int TotalPartCount { get; set; }

        public LayoutBlock DeepClone()
        {
            var clone = (LayoutBlock)MemberwiseClone();
            clone.Layers = Layers.Select(l => l.Clone()).ToList();
            return clone;
        }
    }
}
