/*
 * Packs parts into layers by thickness and turns the layers into blocks. Execute works on clones
 * of the input with IsPlaced reset, optionally scores and sorts them, then RunGreedyLayout builds
 * layers one at a time before CombineLayersToBlocks merges them. For each layer,
 * TryFillPrimaryLayer places parts from a moving start index and raises the layer's thickness to
 * the thickest part placed; unplaced parts no thicker than that are then fitted into gaps. The
 * IsPlaced flag on the shared list is what keeps placed parts out of later layers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Text;
using NESTINGTOOL.Models;
using NESTINGTOOL.Algorithms;
using NESTINGTOOL.Core;

namespace NESTINGTOOL.Solvers
{

    public class ThicknessSolver : SolverBase
    {
        private const int FailureLimit = 50;

        private const double ToleranceRatio = 0.15;

        private const int CandidateLimit = 50;

        /// <summary>
        /// Passed to TryPlacePart as the attempt argument during gap filling, in place of the
        /// running attempt count used by the primary fill.
        /// </summary>
        private const int GapFillLevel = 9999;

        protected override string GetBlockIDPrefix()
        {
            return StringTable.GetString966();
        }

        public override List<LayoutBlock> Execute(List<PartItem> inputParts)
        {
            return Execute(inputParts, preserveOrder: false);
        }

        /// <summary>
        /// With preserveOrder true, parts keep the caller's order and no difficulty scores are
        /// computed.
        /// </summary>
        public List<LayoutBlock> Execute(List<PartItem> inputParts, bool preserveOrder)
        {
            if (inputParts == null || inputParts.Count == 0)
            {
                return new List<LayoutBlock>();
            }

            // Cloning and clearing IsPlaced lets the layout mark parts placed on its own list.
            List<PartItem> parts = inputParts.Select(delegate(PartItem p)
            {
                PartItem partItem = p.Clone();
                partItem.IsPlaced = false;
                return partItem;
            }).ToList();
            if (!preserveOrder)
            {
                foreach (PartItem part in parts)
                {
                    part.DifficultyScore = GetDifficulty(part);
                }

                parts.Sort(new ThicknessComparer());
            }

            Algo.SetDynamicGapThreshold(parts);
            List<LayoutLayer> layers = RunGreedyLayout(parts);
            return CombineLayersToBlocks(layers);
        }

        /// <summary>
        /// The score is aspect ratio times (1 + area share) times 100, where area share is the
        /// part's Area over the sheet area inside the offsets. Example: a 200 by 50 part covering
        /// 1% of that area scores 4 × 1.01 × 100 = 404. A zero or negative short side gives an
        /// aspect ratio of 1, avoiding division by zero.
        /// </summary>
        private double GetDifficulty(PartItem p)
        {
            double aspectRatio;
            double shortSide = Math.Min(p.Width, p.Height);
            if (shortSide > 0.0)
            {
                aspectRatio = Math.Max(p.Width, p.Height) / shortSide;
            }
            else
            {
                aspectRatio = 1.0;
            }

            double usableArea = (AppConstants.MATERIAL_WIDTH - 2.0 * AppConstants.MATERIAL_OFFSET) * (AppConstants.MATERIAL_HEIGHT - 2.0 * AppConstants.MATERIAL_OFFSET);
            double areaShare = p.Area / usableArea;
            return aspectRatio * (1.0 + areaShare) * 100.0;
        }

        /// <summary>
        /// Each pass builds at most one layer from startIdx, and startIdx only moves forward, so
        /// the loop ends once it passes the last part.
        /// </summary>
        private List<LayoutLayer> RunGreedyLayout(List<PartItem> sortedParts)
        {
            List<LayoutLayer> layers = new List<LayoutLayer>();
            int startIdx = 0;
            int layerNo = 0;
            while (startIdx < sortedParts.Count)
            {
                if (sortedParts[startIdx].IsPlaced)
                {
                    startIdx++;
                    continue;
                }

                layerNo++;
                LayoutLayer layer = new LayoutLayer
                {
                    LayerID = StringTable.GetString967() + layerNo + StringTable.GetString968()
                };
                Algo.InitializeLayer(layer);
                // When nothing fits in a fresh layer, its number is given back and the start part
                // is passed over so the loop cannot repeat forever; that part stays unplaced and
                // can still be taken as a gap filler in a later layer.
                if (TryFillPrimaryLayer(sortedParts, ref startIdx, layer) <= 0)
                {
                    layerNo--;
                    startIdx++;
                    continue;
                }

                double thickness = layer.Thickness;
                // Gap candidates are unplaced parts anywhere in the list, including before
                // startIdx, that are no thicker than this layer.
                List<PartItem> smallerParts = sortedParts.Where((PartItem p) => !p.IsPlaced && p.Thickness <= thickness).ToList();
                if (smallerParts.Count > 0)
                {
                    MaxRectAlgorithm maxRectAlgorithm = Algo as MaxRectAlgorithm;
                    if (maxRectAlgorithm != null)
                    {
                        maxRectAlgorithm.SqueezeAndFillGaps(smallerParts, layer);
                    }
                    else
                    {
                        Algo.TryToFillGaps(smallerParts, layer);
                    }

                    // The gap fillers report through the layer's placements, so IsPlaced is set
                    // for every part whose OriginalIndex appears there.
                    HashSet<int> placedIndexes = new HashSet<int>(layer.Placements.Select((Placement pl) => pl.OriginalIndex));
                    foreach (PartItem item in sortedParts)
                    {
                        if (placedIndexes.Contains(item.OriginalIndex))
                        {
                            item.IsPlaced = true;
                        }
                    }
                }
                else if (Algo is MaxRectAlgorithm maxRectAlgorithm)
                {
                    maxRectAlgorithm.SqueezeLayout(layer);
                }

                // YieldRate compares footprint with the full sheet area, while VolumeYield
                // compares part volume with sheet area times layer thickness. Example: sheet area
                // 1,000,000, thickness 10 and used volume 6,000,000 give 0.6.
                layer.UsedArea = layer.Placements.Sum((Placement pl) => pl.Width * pl.Height);
                layer.YieldRate = layer.UsedArea / AppConstants.MATERIAL_TOTAL_AREA;
                layer.UsedVolume = layer.Placements.Sum((Placement pl) => pl.Width * pl.Height * pl.ActualThickness);
                double layerVolume = AppConstants.MATERIAL_TOTAL_AREA * layer.Thickness;
                // Layers whose volume does not exceed THRESHOLD_YIELD get 0 instead of a division
                // by a near-zero value.
                if (layerVolume > THRESHOLD_YIELD)
                {
                    layer.VolumeYield = layer.UsedVolume / layerVolume;
                }
                else
                {
                    layer.VolumeYield = 0.0;
                }

                foreach (Placement placement in layer.Placements)
                {
                    // Primary placements are already labelled, so this labels any placement added
                    // afterwards without one.
                    if (string.IsNullOrEmpty(placement.Algorithm))
                    {
                        placement.Algorithm = StringTable.GetString969();
                    }
                }

                layers.Add(layer);
            }

            return layers;
        }

        /// <summary>
        /// Tries every unplaced part from currentIdx to the end, not only the start part, with a
        /// growing attempt count, and returns how many were placed. Because maxThickness starts at
        /// 0, a layer whose placed parts all have thickness 0 keeps the thickness InitializeLayer
        /// gave it.
        /// </summary>
        private int TryFillPrimaryLayer(List<PartItem> sortedParts, ref int currentIdx, LayoutLayer layer)
        {
            int placedCount = 0;
            int startIdx = currentIdx;
            int attempts = 0;
            double maxThickness = 0.0;
            int firstPlacedIdx = -1;
            for (int i = startIdx; i < sortedParts.Count; i++)
            {
                if (sortedParts[i].IsPlaced)
                {
                    continue;
                }

                Placement placement;
                attempts++;
                if (Algo.TryPlacePart(sortedParts[i], layer, out placement, attempts))
                {
                    placement.ActualThickness = sortedParts[i].Thickness;
                    placement.Algorithm = StringTable.GetString970();
                    placement.PlacementNo = placedCount + 1;
                    Algo.PlacePart(layer, placement);
                    sortedParts[i].IsPlaced = true;
                    placedCount++;
                    if (sortedParts[i].Thickness > maxThickness)
                    {
                        maxThickness = sortedParts[i].Thickness;
                        layer.Thickness = maxThickness;
                    }

                    if (placedCount == 1)
                    {
                        firstPlacedIdx = i;
                    }
                }
            }

            // Example: starting at 3 with parts 3, 7 and 9 placed, currentIdx becomes 4 and the
            // caller then skips placed entries; if nothing was placed the caller advances it.
            if (firstPlacedIdx != -1)
            {
                currentIdx = startIdx + 1;
            }

            return placedCount;
        }

        /// <summary>
        /// Scans the whole list from the start, placing unplaced parts no thicker than the layer; a
        /// success resets the failure counter, and FailureLimit failures in a row end the scan.
        /// Returns 0 at once when the layer thickness does not exceed THRESHOLD_YIELD.
        /// </summary>
        private int TryFillGapsNoSqueeze(List<PartItem> sortedParts, LayoutLayer layer)
        {
            int placedCount = 0;
            double thickness = layer.Thickness;
            if (thickness <= THRESHOLD_YIELD)
            {
                return 0;
            }

            int failuresInRow = 0;
            for (int i = 0; i < sortedParts.Count; i++)
            {
                if (failuresInRow >= FailureLimit)
                {
                    break;
                }

                PartItem partItem = sortedParts[i];
                if (partItem.IsPlaced || !(partItem.Thickness <= thickness))
                {
                    continue;
                }

                Placement placement;
                if (Algo.TryPlacePart(partItem, layer, out placement, GapFillLevel))
                {
                    placement.ActualThickness = partItem.Thickness;
                    placement.Algorithm = StringTable.GetString971();
                    Algo.PlacePart(layer, placement);
                    partItem.IsPlaced = true;
                    placedCount++;
                    failuresInRow = 0;
                }
                else
                {
                    failuresInRow++;
                }
            }

            return placedCount;
        }

        private class ThicknessComparer : IComparer<PartItem>
        {
            /// <summary>
            /// Orders nulls last, then thickness ascending at 3 decimals, difficulty descending at
            /// 1 decimal, then Area descending. Example: thicknesses 1.0001 and 1.0004 both round
            /// to 1.000 and tie, so the harder part comes first.
            /// </summary>
            public int Compare(PartItem? x, PartItem? y)
            {
                if (x == null && y == null)
                {
                    return 0;
                }

                if (x == null)
                {
                    return 1;
                }

                if (y == null)
                {
                    return -1;
                }

                double xThickness = Math.Round(x.Thickness, 3);
                double yThickness = Math.Round(y.Thickness, 3);
                if (xThickness != yThickness)
                {
                    return xThickness.CompareTo(yThickness);
                }

                double xDifficulty = Math.Round(x.DifficultyScore, 1);
                double yDifficulty = Math.Round(y.DifficultyScore, 1);
                if (xDifficulty != yDifficulty)
                {
                    return yDifficulty.CompareTo(xDifficulty);
                }

                return y.Area.CompareTo(x.Area);
            }
        }
    }
}
