/*
 * Estimates cutting time, cost, yield and remnant figures for a nesting layout made of blocks of
 * layers of placed parts. Both entry points go to the private Analyze overload, which differ only
 * in where the sheet dimensions come from. That overload drops null blocks, counts blocks, layers
 * and parts, builds one LayerMachiningDetail per layer, and then derives the totals from those
 * details and the raw blocks. A missing MachiningConfig is replaced by a freshly built one with
 * its default values.
 */
using BlockSupport;
using NESTINGTOOL.Core;
using NESTINGTOOL.Models;

namespace NESTINGTOOL.Analytics
{
    public class MachiningAnalyzer
    {
        /// <summary>
        /// Always uses the default material constants; pass a config only to override the machining
        /// defaults.
        /// </summary>
        public AnalysisResult Analyze(List<LayoutBlock> blocks, MachiningConfig? customConfig = null)
        {
            return Analyze(blocks, customConfig, MaterialParameters.Default());
        }

        /// <summary>
        /// A null source falls back to the same default material constants as the public overload.
        /// </summary>
        internal AnalysisResult AnalyzeWithSource(List<LayoutBlock> blocks, MachiningConfig? customConfig, NestingInput? source)
        {
            return Analyze(blocks, customConfig, source != null ? MaterialParameters.FromSource(source) : MaterialParameters.Default());
        }

        private AnalysisResult Analyze(List<LayoutBlock> blocks, MachiningConfig? customConfig, MaterialParameters mat)
        {
            MachiningConfig config = customConfig ?? new MachiningConfig();
            var result = new AnalysisResult();

            // A null list is treated as empty, so the result comes back with zero counts and zero
            // metrics rather than throwing.
            if (blocks == null) blocks = new List<LayoutBlock>();
            blocks = blocks.Where(b => b != null).ToList();

            // Counts are taken after null blocks are removed; a block with a null Layers list, or
            // a layer with null Placements, counts as zero.
            result.TotalBlocks = blocks.Count;
            result.TotalLayers = blocks.Sum(b => b.Layers?.Count ?? 0);
            result.TotalParts = blocks.Sum(b => b.Layers?.Sum(l => l?.Placements?.Count ?? 0) ?? 0);

            // Order matters: CalculateOverallMetrics sums result.LayerDetails, which only
            // AnalyzeLayers fills.
            AnalyzeLayers(blocks, config, result);
            CalculateOverallMetrics(result, blocks, config, mat);

            return result;
        }

        private void AnalyzeLayers(List<LayoutBlock> blocks, MachiningConfig config, AnalysisResult result)
        {
            // Details are added in block order and then layer order, and layers that are null are
            // skipped rather than recorded as empty.
            result.LayerDetails = new List<LayerMachiningDetail>();

            foreach (var block in blocks)
            {
                if (block.Layers == null) continue;

                foreach (var layer in block.Layers)
                {
                    if (layer == null) continue;
                    var layerDetail = AnalyzeLayer(block, layer, config);
                    result.LayerDetails.Add(layerDetail);
                }
            }
        }

        /// <summary>
        /// Treats each placement as a rectangle cut right around its outline. Time is outline
        /// length times the number of depth passes over the feed rate, scaled by the safety factor,
        /// plus a fixed setup time per layer.
        /// </summary>
        private LayerMachiningDetail AnalyzeLayer(LayoutBlock block, LayoutLayer layer, MachiningConfig config)
        {
            // Null placements are dropped here, so they add nothing to the part count, the
            // perimeter or the volume.
            var layerPlacements = layer.Placements?.Where(p => p != null).ToList() ?? new List<Placement>();

            // YieldRate is stored as a percentage, so a layer yield of 0.85 becomes 85.
            var detail = new LayerMachiningDetail
            {
                BlockID = block.BlockID,
                LayerID = layer.LayerID,
                LayerThickness = layer.Thickness,
                PartCount = layerPlacements.Count,
                YieldRate = layer.YieldRate * 100.0
            };

            // For example, a 100 by 50 part adds 2 × 150 = 300 to the perimeter.
            detail.TotalPerimeter = layerPlacements.Sum(p => 2 * (p.Width + p.Height));
            detail.TotalPartVolume = layerPlacements.Sum(p => p.Width * p.Height * p.ActualThickness);

            var defaultConfig = new MachiningConfig();
            // A zero or negative depth or feed in the config is replaced by the default, which
            // keeps the division below from going by zero.
            double cuttingDepth = config.CuttingDepth > 0 ? config.CuttingDepth : defaultConfig.CuttingDepth;
            // Example: an 18-thick layer with a depth of 5 gives Ceiling(3.6) = 4 passes. The Max
            // keeps a layer of zero thickness at 1 pass.
            double passesRaw = Math.Ceiling(detail.LayerThickness / cuttingDepth);
            detail.CuttingPasses = (int)Math.Max(1.0, passesRaw);

            double feedRate = config.FeedRate > 0 ? config.FeedRate : defaultConfig.FeedRate;
            // Example: perimeter 1200, 2 passes, feed 400 and safety factor 1.1 give 1200 × 2 /
            // 400 × 1.1 = 6.6.
            detail.PureProcessingTime = (detail.TotalPerimeter * detail.CuttingPasses) / feedRate * config.SafetyFactor;

            detail.SetupTime = config.SetupTimePerLayer;

            detail.LayerTotalTime = detail.PureProcessingTime + detail.SetupTime;
            detail.LayerCost = detail.LayerTotalTime * config.CostPerMinute;

            return detail;
        }

        /// <summary>
        /// Returns 0 instead of NaN or infinity, so a missing sheet or empty stack gives a zero
        /// yield rather than a poisoned total.
        /// </summary>
        private static double SafeRatio(double numerator, double denominator)
        {
            if (denominator <= 0) return 0;
            double r = numerator / denominator;
            return double.IsFinite(r) ? r : 0;
        }

        /// <summary>
        /// Works in two sources: the time, cost and part-volume totals come from LayerDetails,
        /// while the volume yield, global yield, remnant and max-X figures walk the blocks again.
        /// </summary>
        private void CalculateOverallMetrics(AnalysisResult result, List<LayoutBlock> blocks, MachiningConfig config,
            MaterialParameters mat)
        {
            result.OverallPerimeter = 0;
            result.TotalCuttingPasses = 0;
            result.TotalPureProcessingTime = 0;
            result.TotalSetupTime = 0;

            double totalYield = 0;
            double totalVolumeYield = 0;

            foreach (var layer in result.LayerDetails)
            {
                result.OverallPerimeter += layer.TotalPerimeter;
                result.TotalCuttingPasses += layer.CuttingPasses;
                result.TotalPureProcessingTime += layer.PureProcessingTime;
                result.TotalSetupTime += layer.SetupTime;
                totalYield += layer.YieldRate;
            }

            result.TotalMachiningTime = result.TotalPureProcessingTime + result.TotalSetupTime;
            result.TotalCost = result.LayerDetails.Sum(l => l.LayerCost);
            // Converts the summed percentages back to a fraction: layers at 80 and 90 give 170 /
            // 100 / 2 = 0.85.
            result.AverageYield = result.TotalLayers > 0 ? (totalYield / 100.0) / result.TotalLayers : 0;

            foreach (var block in blocks)
            {
                if (block.Layers == null) continue;

                foreach (var layer in block.Layers)
                {
                    if (layer == null) continue;

                    // A stored volume yield of about zero with parts present is recomputed as part
                    // volume over sheet area times layer thickness. Layers without parts keep
                    // their stored value.
                    double vy = layer.VolumeYield;

                    if (vy <= 0.001 && layer.Placements != null && layer.Placements.Count > 0)
                    {
                        double partVol = layer.Placements.Where(p => p != null).Sum(p =>
                            p.Width * p.Height * p.ActualThickness);
                        double layerMatVol = mat.MaterialArea * layer.Thickness;
                        vy = SafeRatio(partVol, layerMatVol);
                    }

                    if (!double.IsFinite(vy)) vy = 0;
                    totalVolumeYield += vy;
                }
            }

            result.AverageVolumeYield = result.TotalLayers > 0 ? totalVolumeYield / result.TotalLayers : 0;

            double totalPartVolume = result.LayerDetails.Sum(l => l.TotalPartVolume);
            if (!double.IsFinite(totalPartVolume)) totalPartVolume = 0;
            // Counts one full sheet (width × height × thickness) for each block, whatever
            // thickness the block actually used.
            double totalMaterialVolume =
                result.TotalBlocks * mat.Width * mat.Height * mat.Thickness;
            result.MaterialWaste = totalMaterialVolume - totalPartVolume;
            result.TotalPartVolume = totalPartVolume;
            result.TotalMaterialVolume = totalMaterialVolume;
            result.WholeMaterialVolumeYield = SafeRatio(totalPartVolume, totalMaterialVolume);

            double globalTotalMaterialVolume = 0.0;
            // Unlike the whole-sheet figure above, this uses each block's accumulated thickness,
            // so it measures yield over the stack height actually consumed.
            foreach (var b in blocks)
                globalTotalMaterialVolume += mat.MaterialArea * b.AccumulatedThickness;
            result.GlobalVolumeYield = SafeRatio(totalPartVolume, globalTotalMaterialVolume);

            if (result.TotalParts > 0)
            {
                result.CostPerPart = result.TotalCost / result.TotalParts;
                result.TimePerPart = result.TotalMachiningTime / result.TotalParts;
            }

            result.TotalRemnantZ = 0;
            result.TotalMaxX = 0;
            result.ReusableRemnantVolume = 0;
            foreach (var block in blocks)
            {
                // Leftover thickness above the stack. Anything thinner than the cutter loss counts
                // as zero: a sheet 30 thick with 28 used and a loss of 3 leaves 2, which is below
                // 3, so 0.
                double remZ = mat.Thickness - block.AccumulatedThickness;
                if (!double.IsFinite(remZ) || remZ < mat.Loss) remZ = 0;
                result.TotalRemnantZ += remZ;
                result.ReusableRemnantVolume += mat.MaterialArea * remZ;

                // The furthest right edge (X + Width) over every placement in every layer of the
                // block; these are then summed across all blocks.
                double maxX = 0;
                if (block.Layers != null)
                {
                    foreach (var layer in block.Layers)
                    {
                        if (layer == null) continue;
                        double layerMaxX = 0;
                        if (layer.Placements != null)
                        {
                            foreach (var p in layer.Placements)
                            {
                                if (p == null) continue;
                                double end = p.X + p.Width;
                                if (end > layerMaxX) layerMaxX = end;
                            }
                        }
                        if (layerMaxX > maxX) maxX = layerMaxX;
                    }
                }
                result.TotalMaxX += maxX;
            }
        }

        /// <summary>
        /// An immutable bundle of sheet width, height, thickness and cutter loss, with MaterialArea
        /// derived as width × height.
        /// </summary>
        private readonly struct MaterialParameters
        {
            public double Width { get; }

            public double Height { get; }

            public double Thickness { get; }

            public double Loss { get; }

            public double MaterialArea => Width * Height;

            public MaterialParameters(double width, double height, double thickness, double loss)
            {
                Width = width;
                Height = height;
                Thickness = thickness;
                Loss = loss;
            }

            internal static MaterialParameters FromSource(NestingInput source)
            {
                return new MaterialParameters(source.MaterialWidth(), source.MaterialHeight(), source.MaterialThickness(), source.CutterLoss());
            }

            internal static MaterialParameters Default()
            {
                return new MaterialParameters(AppConstants.MATERIAL_WIDTH, AppConstants.MATERIAL_HEIGHT,
                    AppConstants.MATERIAL_THICKNESS, AppConstants.CUTTER_LOSS);
            }
        }
    }
}
