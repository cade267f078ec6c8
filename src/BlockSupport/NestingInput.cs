using System;
using System.Collections.Generic;
using System.Linq;
using App.Text;

namespace BlockSupport
{
    /// <summary>
    /// Mapping from a part's OriginalIndex to its immutable part record, together with the nesting settings.
    /// </summary>
    internal sealed class NestingInput
    {
        /// <summary>
        /// Keyed by OriginalIndex; only the first item seen for an index is kept.
        /// </summary>
        private readonly Dictionary<int, PartRecord> parts;
        /// <summary>
        /// Each repeated index appears once, in the order its first repeat was met.
        /// </summary>
        private readonly List<int> duplicateIndices;
        private readonly double materialWidth;
        private readonly double materialHeight;
        private readonly double materialThickness;
        private readonly double materialOffset;
        private readonly double partClearance;
        private readonly double cutterLoss;
        private readonly double scale;
        private readonly double tolerance;

        /// <summary>
        /// Sheet material width
        /// </summary>
        public double MaterialWidth() => materialWidth;

        /// <summary>
        /// Sheet material height
        /// </summary>
        public double MaterialHeight() => materialHeight;

        /// <summary>
        /// Plate material thickness
        /// </summary>
        public double MaterialThickness() => materialThickness;

        /// <summary>
        /// Material offset
        /// </summary>
        public double MaterialOffset() => materialOffset;

        /// <summary>
        /// Minimum distance between parts and parts
        /// </summary>
        public double PartClearance() => partClearance;

        /// <summary>
        /// Cutter kerf width
        /// </summary>
        public double CutterLoss() => cutterLoss;

        /// <summary>
        /// Scale factor
        /// </summary>
        public double Scale() => scale;

        /// <summary>
        /// Comparison tolerance
        /// </summary>
        public double Tolerance() => tolerance;

        /// <summary>
        /// Number of parts
        /// </summary>
        public int PartCount => parts.Count;

        /// <summary>
        /// Original indices that occurred more than once
        /// </summary>
        public IReadOnlyList<int> DuplicateIndices() => duplicateIndices;

        /// <summary>
        /// Private so instances only come from Create, which builds the map and duplicate list
        /// together.
        /// </summary>
        private NestingInput(
            Dictionary<int, PartRecord> parts,
            List<int> duplicateIndices,
            double materialWidth, double materialHeight, double materialThickness,
            double materialOffset, double partClearance, double cutterLoss,
            double scale, double tolerance)
        {
            this.parts = parts;
            this.duplicateIndices = duplicateIndices;
            this.materialWidth = materialWidth;
            this.materialHeight = materialHeight;
            this.materialThickness = materialThickness;
            this.materialOffset = materialOffset;
            this.partClearance = partClearance;
            this.cutterLoss = cutterLoss;
            this.scale = scale;
            this.tolerance = tolerance;
        }

        /// <summary>
        /// Constructed from part collection and nesting settings.
        /// </summary>
        public static NestingInput Create(IEnumerable<NESTINGTOOL.Models.PartItem> items, NESTINGTOOL.Core.NestingSettings settings)
        {
            // Settings are required; items may be null and then give an empty map.
            if (settings == null) throw new ArgumentNullException(StringTable.GetString820());
            var parts = new Dictionary<int, PartRecord>();
            var duplicates = new List<int>();

            if (items != null)
            {
                foreach (var item in items)
                {
                    // Null items are skipped silently and are neither counted nor reported as
                    // duplicates.
                    if (item == null) continue;
                    // A later item with an index already present is dropped, not merged, and its
                    // index is recorded instead.
                    if (parts.ContainsKey(item.OriginalIndex))
                    {
                        // The list check keeps an index that appears three or more times from
                        // being listed repeatedly.
                        if (!duplicates.Contains(item.OriginalIndex)) duplicates.Add(item.OriginalIndex);
                        continue;
                    }
                    parts[item.OriginalIndex] = PartRecord.FromPartItem(item);
                }
            }

            // Scale and tolerance are not taken from settings; every instance uses 1.0 and 1e-3.
            return new NestingInput(
                parts,
                duplicates,
                settings.MaterialWidth,
                settings.MaterialHeight,
                settings.MaterialThickness,
                settings.MaterialOffset,
                settings.PartClearance,
                settings.CutterLoss,
                1.0,
                1e-3
            );
        }

        /// <summary>
        /// Try searching for a part based on its original index.
        /// </summary>
        public bool TryGetPart(int index, out PartRecord part)
            => parts.TryGetValue(index, out part);

        /// <summary>
        /// Returns all part records.
        /// </summary>
        public IEnumerable<PartRecord> Parts() => parts.Values;
    }
}
