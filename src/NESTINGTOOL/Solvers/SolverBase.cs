/*
 * Holds the shared scoring and block-building logic for solvers. Parts are packed into layers by
 * GenerateBlocksForOrder, which runs them through the packing algorithm in a given order.
 * CombineLayersToBlocks then stacks those layers in Z into material blocks, using two greedy
 * strategies and a time-limited branch and bound. Candidate block lists are compared through
 * CalculateFourAxisMetrics. The comparison runs lexicographically on block count, remnant
 * thickness, volume yield and total MaxX, either as a tolerance-based comparison or as a single
 * weighted score. Blocks are mutated in place by AddLayer, so the search undoes each step itself
 * and clones any result it keeps.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using App.Text;
using NESTINGTOOL.Core;
using NESTINGTOOL.Models;
using NESTINGTOOL.Algorithms;

namespace NESTINGTOOL.Solvers;

public abstract class SolverBase
{
    // Reduced end loss used when the full cutter loss no longer fits (seals the block)
    protected const double MIN_END_LOSS = 1.0;

    // Named threshold constants
    public const double THRESHOLD_REMNANT_Z = 1.0;    // Minimum remnant Z thickness (mm)
    /// <summary>
    /// The 0.001 value does double duty: it guards divisions, acts as the tolerance for thickness
    /// fits, and is the cut-off below which a stored yield or area counts as missing and is
    /// recomputed.
    /// </summary>
    public const double THRESHOLD_YIELD = 0.001;      // Yield rate threshold (avoid div by zero)
    public const double THRESHOLD_MAX_X = 10.0;       // MaxX comparison threshold (10mm)

    // Coefficient-based scoring system
    // These coefficients establish lexicographic priority ordering through numeric dominance
    protected const double COEFF_BLOCK_COUNT = 1e13;  // Primary: minimize piece count
    /// <summary>
    /// Each coefficient is 100 times the next, so a one-block difference (1e13) outweighs the
    /// largest possible remnant term (ratio 1 × 1e11), as long as the ratios below stay within 0 to
    /// 1.
    /// </summary>
    protected const double COEFF_REMNANT_Z = 1e11;    // Secondary: maximize remnant thickness
    protected const double COEFF_YIELD = 1e9;         // Tertiary: maximize utilization

    // MaxX coefficient
    protected const double COEFF_MAX_X = 100.0;       // Quaternary: maximize concentration

    // Packing algorithm - can be swapped via settings
    private IPackingAlgorithm? _algo;
    public IPackingAlgorithm Algo
    {
        // The algorithm is created lazily on first read, and the choice depends on
        // AppConstants.USE_GUILLOTINE. A value set beforehand replaces it, and a later read never
        // overwrites it.
        get => _algo ??= CreateAlgorithm();
        set => _algo = value;
    }

    public abstract List<LayoutBlock> Execute(List<PartItem> parts);
    protected abstract string GetBlockIDPrefix();

    protected static IPackingAlgorithm CreateAlgorithm()
        => AppConstants.USE_GUILLOTINE ? new GuillotineAlgorithm() : new MaxRectAlgorithm();

    /// <summary>
    /// Calculates 4-axis metrics for layout evaluation
    /// </summary>
    protected FourAxisMetrics CalculateFourAxisMetrics(List<LayoutBlock> blocks)
    {
        var metrics = new FourAxisMetrics();

        // A null or empty list gives IsValid = false. The fitness score maps that to
        // double.MinValue, the energy score to double.MaxValue, and the comparison ranks it worst.
        if (blocks == null || blocks.Count == 0)
        {
            metrics.IsValid = false;
            return metrics;
        }

        metrics.BlockCount = blocks.Count;
        metrics.TotalRemnantZ = 0;
        metrics.AverageAreaYield = 0;
        metrics.AverageVolumeYield = 0;
        metrics.GlobalVolumeYield = 0;
        metrics.TotalMaxX = 0;
        metrics.LayerCount = 0;

        double totalAreaYield = 0;
        double totalVolumeYield = 0;
        double totalAccumulatedThickness = 0;
        double totalUsedVolume = 0;

        foreach (var block in blocks)
        {
            // Remnant Z is the unused material above the stacked layers. Anything thinner than one
            // cutter loss cannot be cut off as a usable piece, so it counts as zero.
            double regeneration = AppConstants.MATERIAL_THICKNESS - block.AccumulatedThickness;
            if (regeneration < AppConstants.CUTTER_LOSS) regeneration = 0;
            metrics.TotalRemnantZ += regeneration;
            
            totalAccumulatedThickness += block.AccumulatedThickness;

            double blockMaxX = 0;

            if (block.Layers != null)
            {
                foreach (var layer in block.Layers)
                {
                    metrics.LayerCount++;

                    // Area yield = UsedArea / MaterialArea
                    double areaYield = layer.YieldRate;
                    // Stored yields at or below 0.001 are treated as not yet computed and are
                    // rebuilt from the placements, so a real but tiny yield is recomputed too.
                    if (areaYield <= THRESHOLD_YIELD && layer.UsedArea > 0)
                    {
                        areaYield = layer.UsedArea / AppConstants.MATERIAL_TOTAL_AREA;
                    }
                    totalAreaYield += areaYield;

                    // Volume yield = Σ(part.W×H×Thickness) / (MaterialArea × LayerThickness)
                    double volumeYield = layer.VolumeYield;
                    if (volumeYield <= THRESHOLD_YIELD && layer.Placements != null && layer.Placements.Count > 0)
                    {
                        double layerUsedVolume = layer.Placements.Sum(p => p.Width * p.Height * p.ActualThickness);
                        double layerTotalVolume = AppConstants.MATERIAL_TOTAL_AREA * layer.Thickness;
                        // A layer with zero thickness has no volume, and its volume yield counts
                        // as 0 rather than causing a division by zero.
                        volumeYield = layerTotalVolume > THRESHOLD_YIELD ? layerUsedVolume / layerTotalVolume : 0;
                    }
                    totalVolumeYield += volumeYield;
                    
                    // Turning the yield back into used thickness (yield × layer thickness) weights
                    // each layer by its thickness. For example, a 10 mm layer at 0.8 and a 20 mm
                    // layer at 0.5 contribute 8 + 10 = 18.
                    totalUsedVolume += volumeYield * layer.Thickness;

                    double layerMaxX = 0;
                    if (layer.Placements != null)
                    {
                        foreach (var p in layer.Placements)
                        {
                            // MaxX is the farthest right edge of any placement. The block takes
                            // the largest value over its layers, and TotalMaxX sums that over all
                            // blocks.
                            double endX = p.X + p.Width;
                            if (endX > layerMaxX) layerMaxX = endX;
                        }
                    }
                    if (layerMaxX > blockMaxX) blockMaxX = layerMaxX;
                }
            }
            
            metrics.TotalMaxX += blockMaxX;
        }

        metrics.AverageAreaYield = metrics.LayerCount > 0 ? totalAreaYield / metrics.LayerCount : 0;
        metrics.AverageVolumeYield = metrics.LayerCount > 0 ? totalVolumeYield / metrics.LayerCount : 0;
        
        // The denominator is the accumulated thickness, which includes cutter losses, so losses
        // count as unused volume. Continuing the example, with a 5 mm loss the result is 18 / (10
        // + 5 + 20) ≈ 0.514.
        metrics.GlobalVolumeYield = totalAccumulatedThickness > THRESHOLD_YIELD ? totalUsedVolume / totalAccumulatedThickness : 0;

        metrics.IsValid = true;
        return metrics;
    }

    /// <summary>
    /// Fitness score (higher is better, coefficient lexicographic ordering)
    /// </summary>
    protected double CalculateFitnessScore(List<LayoutBlock> blocks)
    {
        var metrics = CalculateFourAxisMetrics(blocks);
        if (!metrics.IsValid) return double.MinValue;

        // The block reward falls as blocks are added. For example, 3 blocks give (100 − 3) × 1e13
        // = 9.7e14 and 4 blocks give 9.6e14, a gap no lower term can bridge.
        double blockReward = (COEFF_MAX_X - metrics.BlockCount) * COEFF_BLOCK_COUNT;

        double maxThickness = AppConstants.MATERIAL_THICKNESS * metrics.BlockCount;
        // The remnant is normalised by the full material thickness of every block, giving a ratio
        // between 0 and 1 so the 1e11 weight stays below one block step.
        double remnantRatio = maxThickness > THRESHOLD_YIELD ? metrics.TotalRemnantZ / maxThickness : 0;
        double remnantReward = remnantRatio * COEFF_REMNANT_Z;

        double yieldReward = (metrics.GlobalVolumeYield) * COEFF_YIELD;

        double maxWidth = AppConstants.MATERIAL_WIDTH * metrics.BlockCount;
        double maxXRatio = maxWidth > THRESHOLD_YIELD ? metrics.TotalMaxX / maxWidth : 0;
        // A lower MaxX ratio means parts sit further to the left. The ratio is inverted so that
        // this earns up to 100 points, the weakest tie-breaker.
        double maxXReward = (1.0 - maxXRatio) * COEFF_MAX_X;

        return blockReward + remnantReward + yieldReward + maxXReward;
    }

    /// <summary>
    /// Energy score (lower is better, for SA)
    /// </summary>
    protected double CalculateEnergyScore(List<LayoutBlock> blocks)
    {
        var metrics = CalculateFourAxisMetrics(blocks);
        if (!metrics.IsValid) return double.MaxValue;

        // The energy score mirrors the fitness score with rewards turned into penalties, so lower
        // is better. The block term is not offset by 100 here, which changes the absolute value
        // but not the ordering.
        double blockPenalty = metrics.BlockCount * COEFF_BLOCK_COUNT;

        double maxThickness = AppConstants.MATERIAL_THICKNESS * metrics.BlockCount;
        double remnantRatio = maxThickness > THRESHOLD_YIELD ? metrics.TotalRemnantZ / maxThickness : 0;
        double remnantPenalty = -remnantRatio * COEFF_REMNANT_Z;

        double yieldPenalty = -(metrics.GlobalVolumeYield) * COEFF_YIELD;

        double maxWidth = AppConstants.MATERIAL_WIDTH * metrics.BlockCount;
        double maxXRatio = maxWidth > THRESHOLD_YIELD ? metrics.TotalMaxX / maxWidth : 0;
        double maxXPenalty = maxXRatio * COEFF_MAX_X;

        return blockPenalty + remnantPenalty + yieldPenalty + maxXPenalty;
    }

    /// <summary>
    /// Solution comparison (lexicographic ordering)
    /// Returns: -1 if a is better, 0 if equal, 1 if b is better
    /// </summary>
    protected int CompareSolutions(FourAxisMetrics a, FourAxisMetrics b)
    {
        // Invalid metrics always lose to valid ones. Two invalid sets count as equal.
        if (!a.IsValid && !b.IsValid) return 0;
        if (!a.IsValid) return 1;
        if (!b.IsValid) return -1;

        if (a.BlockCount < b.BlockCount) return -1;
        if (a.BlockCount > b.BlockCount) return 1;

        // Remnant, yield and MaxX are only compared outside their tolerances (1 mm, 0.001 and 10
        // mm). A smaller difference falls through to the next axis, and the result is 0 if all of
        // them are within tolerance.
        if (a.TotalRemnantZ > b.TotalRemnantZ + THRESHOLD_REMNANT_Z) return -1;
        if (b.TotalRemnantZ > a.TotalRemnantZ + THRESHOLD_REMNANT_Z) return 1;

        if (a.GlobalVolumeYield > b.GlobalVolumeYield + THRESHOLD_YIELD) return -1;
        if (b.GlobalVolumeYield > a.GlobalVolumeYield + THRESHOLD_YIELD) return 1;

        if (a.TotalMaxX < b.TotalMaxX - THRESHOLD_MAX_X) return -1;
        if (b.TotalMaxX < a.TotalMaxX - THRESHOLD_MAX_X) return 1;

        return 0;
    }

    /// <summary>
    /// Equal solutions return false, so callers keep the current champion on a tie.
    /// </summary>
    protected bool IsBetterSolution(FourAxisMetrics challenger, FourAxisMetrics champion)
        => CompareSolutions(challenger, champion) < 0;

    protected bool IsBetterSolution(List<LayoutBlock> challenger, List<LayoutBlock> champion)
    {
        // Both lists are measured afresh on every call. Nothing is cached between comparisons.
        var chalMetrics = CalculateFourAxisMetrics(challenger);
        var champMetrics = CalculateFourAxisMetrics(champion);
        return IsBetterSolution(chalMetrics, champMetrics);
    }

    /// <summary>
    /// A value type, so copies handed to the comparison are independent. LayerCount and the average
    /// yields are only used for reporting in ToString and are never compared.
    /// </summary>
    protected struct FourAxisMetrics
    {
        public bool IsValid;

        public int BlockCount;
        public double TotalRemnantZ;

        public double AverageAreaYield;
        public double AverageVolumeYield;
        public double GlobalVolumeYield;

        public double TotalMaxX;
        public int LayerCount;

        public override string ToString()
        {
            return $"[{BlockCount}Blocks, RemnantZ:{TotalRemnantZ:F1}mm, Vol:{GlobalVolumeYield:P1}(g)/{AverageAreaYield:P1}(A)/{AverageVolumeYield:P1}(l), MaxX:{TotalMaxX:F0}mm]";
        }
    }

    // =====================================================================
    // Block combination logic (shared)
    // =====================================================================

    /// <summary>
    /// Combine block from layers (runs both 2-algorithm strategies and returns the better)
    /// Also refines small layer sets using Branch and Bound
    /// </summary>
    protected List<LayoutBlock> CombineLayersToBlocks(List<LayoutLayer> layers)
    {
        if (layers == null || layers.Count == 0)
            return new List<LayoutBlock>();

        // Strategy A/B evaluation + B&B refinement
        var resultA = CombineLayersFirstFit(layers);
        // Both strategies build fresh blocks from the same layer objects. Only the block
        // assignments differ, and the layers themselves are shared by both results.
        var resultB = CombineLayersBestAreaSort(layers);

        // Strategy B only wins if it is strictly better, so strategy A is kept on a tie.
        var bestResult = IsBetterSolution(resultB, resultA) ? resultB : resultA;

        // Apply B&B refinement only for manageable layer counts (≤ 16)
        // Larger inputs use the better of strategies A and B directly
        if (layers.Count <= 16)
        {
            // The search starts from the greedy result and can only replace it with an assignment
            // that uses strictly fewer blocks, within a 500 ms limit.
            CombineLayersBranchAndBound(layers, ref bestResult);
        }

        // Stats are filled in at the end because the search clones and renames blocks, and the
        // greedy strategies never set yields.
        RecalculateBlockStats(bestResult);
        return bestResult;
    }

    /// <summary>
    /// Strategy A: layers by thickness descending, each into the block it fills most tightly, else a new block
    /// </summary>
    private List<LayoutBlock> CombineLayersFirstFit(List<LayoutLayer> layers)
    {
        // Placing thick layers first leaves the thin ones to fill the gaps left in existing
        // blocks.
        var sortedLayers = layers.OrderByDescending(l => l.Thickness).ToList();
        List<LayoutBlock> result = new List<LayoutBlock>();

        foreach (var layer in sortedLayers)
        {
            int bestBlockIdx = -1;
            double minRemainingThicknessAfterAdd = double.MaxValue;

            for (int i = 0; i < result.Count; i++)
            {
                if (CanAddLayer(result[i], layer.Thickness))
                {
                    // Candidate blocks are ranked by the remainder left after adding this layer,
                    // including the cutter loss. The tightest fit wins, and the first block wins
                    // on equal remainders.
                    double effLoss = CalculateEffectiveLoss(result[i], layer.Thickness);
                    double nextAccumulated = result[i].AccumulatedThickness + effLoss + layer.Thickness;
                    double remaining = AppConstants.MATERIAL_THICKNESS - nextAccumulated;

                    if (remaining < minRemainingThicknessAfterAdd)
                    {
                        minRemainingThicknessAfterAdd = remaining;
                        bestBlockIdx = i;
                    }
                }
            }

            if (bestBlockIdx != -1)
            {
                AddLayer(result[bestBlockIdx], layer);
            }
            else
            {
                // Block IDs number the blocks in the order they were created, starting at 1.
                var newBlock = new LayoutBlock { BlockID = $"{GetBlockIDPrefix()}{result.Count + 1}" };
                AddLayer(newBlock, layer);
                result.Add(newBlock);
            }
        }
        return result;
    }

    /// <summary>
    /// Strategy B: fill one block at a time, each step adding the unused layer that leaves the smallest Z remainder
    /// Complementary to Strategy A: blocks are filled completely before a new one is opened
    /// </summary>
    private List<LayoutBlock> CombineLayersBestAreaSort(List<LayoutLayer> layers)
    {
        if (layers == null || layers.Count == 0)
            return new List<LayoutBlock>();

        // Sort entire layer list by thickness descending
        var sortedLayers = new List<LayoutLayer>(layers);
        // The list is copied first, so the caller's list is not reordered.
        sortedLayers.Sort((a, b) => b.Thickness.CompareTo(a.Thickness));

        // Greedy fill loop
        var resultBlocks = new List<LayoutBlock>();
        var usedIndices = new bool[sortedLayers.Count];
        int usedCount = 0;
        int blockNum = 1;

        while (usedCount < sortedLayers.Count)
        {
            var block = new LayoutBlock { BlockID = $"{GetBlockIDPrefix()}{blockNum++}" };
            bool addedAny = false;

            // One block is filled until it is sealed or no unused layer fits, and only then is the
            // next block opened.
            while (!block.IsSealed)
            {
                int bestIdx = -1;
                // The starting value is above any reachable remainder, so the first layer that
                // fits is always accepted.
                double bestRemainingAfter = AppConstants.MATERIAL_THICKNESS + 1.0;

                for (int i = 0; i < sortedLayers.Count; i++)
                {
                    if (usedIndices[i]) continue;

                    var layer = sortedLayers[i];
                    double effLoss = CalculateEffectiveLoss(block, layer.Thickness);
                    double nextAccumulated = block.AccumulatedThickness + effLoss + layer.Thickness;

                    // Must fit within material thickness
                    if (nextAccumulated > AppConstants.MATERIAL_THICKNESS + THRESHOLD_YIELD)
                        continue;

                    // Among fitting layers, choose the one leaving smallest Z remainder
                    double remainingAfter = AppConstants.MATERIAL_THICKNESS - nextAccumulated;
                    // A later layer only replaces the current choice if it leaves at least 0.001
                    // less, so on near-equal remainders the thicker layer found earlier is kept.
                    if (remainingAfter < bestRemainingAfter - THRESHOLD_YIELD)
                    {
                        bestRemainingAfter = remainingAfter;
                        bestIdx = i;
                        // A remainder below the tolerance cannot be improved on, so the scan stops
                        // early.
                        if (remainingAfter < THRESHOLD_YIELD) break; // Perfect fit
                    }
                }

                if (bestIdx == -1) break; // No more layers fit

                AddLayer(block, sortedLayers[bestIdx]);
                usedIndices[bestIdx] = true;
                usedCount++;
                addedAny = true;
            }

            // Safety: if no layer could be placed in an empty block, break to avoid infinite loop
            if (!addedAny)
            {
                // This is reached only when not even an empty block accepts any remaining layer,
                // that is, every unused layer is thicker than the material. Those layers are left
                // out of the returned blocks.
                break;
            }

            resultBlocks.Add(block);
        }

        return resultBlocks;
    }

    /// <summary>
    /// Branch and Bound optimal block assignment (small layer sets only)
    /// </summary>
    private void CombineLayersBranchAndBound(List<LayoutLayer> layers, ref List<LayoutBlock> bestSolution)
    {
        var sw = Stopwatch.StartNew();
        // The limit is checked on entry to each recursive call, so the search stops within one
        // step of 500 ms and keeps the best solution found so far.
        long timeLimitMs = 500;
        
        // Thickest-first order matches strategy A and puts the most constrained layers near the
        // root of the search tree.
        var sortedLayers = layers.OrderByDescending(l => l.Thickness).ToList();
        List<LayoutBlock> currentBlocks = new List<LayoutBlock>();
        
        SearchBestBlocks(0, sortedLayers, currentBlocks, ref bestSolution, sw, timeLimitMs);
    }

    private void SearchBestBlocks(int layerIdx, List<LayoutLayer> layers, List<LayoutBlock> currentBlocks, 
                                  ref List<LayoutBlock> bestSolution, Stopwatch sw, long limit)
    {
        if (sw.ElapsedMilliseconds > limit) return;
        // The search prunes any branch whose open blocks already match the best solution's count,
        // because it could at best tie and ties are not accepted.
        if (currentBlocks.Count >= bestSolution.Count) return;

        if (layerIdx == layers.Count)
        {
            // currentBlocks keeps being mutated as the search backtracks, so a full solution must
            // be cloned. The clone's IDs are renumbered from 1.
            bestSolution = DeepCloneBlocks(currentBlocks);
            return;
        }

        var layer = layers[layerIdx];

        for (int i = 0; i < currentBlocks.Count; i++)
        {
            if (CanAddLayer(currentBlocks[i], layer.Thickness))
            {
                // AddLayer changes the thickness and may seal the block. Both values are saved so
                // the block can be restored exactly after the recursion returns.
                double prevThickness = currentBlocks[i].AccumulatedThickness;
                bool prevSealed = currentBlocks[i].IsSealed;

                AddLayer(currentBlocks[i], layer);
                SearchBestBlocks(layerIdx + 1, layers, currentBlocks, ref bestSolution, sw, limit);

                // The layer just added is always the last one, so removing the last item undoes
                // the step. It relies on the recursion leaving the layer lists as it found them.
                currentBlocks[i].Layers.RemoveAt(currentBlocks[i].Layers.Count - 1);
                currentBlocks[i].AccumulatedThickness = prevThickness;
                currentBlocks[i].IsSealed = prevSealed;
            }
        }

        // Opening another block is only worth trying if the new total still stays below the best
        // solution's count.
        if (currentBlocks.Count + 1 < bestSolution.Count)
        {
            // The placeholder ID is only temporary. DeepCloneBlocks assigns prefixed IDs to any
            // solution that is kept.
            var newBlock = new LayoutBlock { BlockID = StringTable.CachedString114() };
            AddLayer(newBlock, layer);
            currentBlocks.Add(newBlock);

            SearchBestBlocks(layerIdx + 1, layers, currentBlocks, ref bestSolution, sw, limit);

            currentBlocks.RemoveAt(currentBlocks.Count - 1);
        }
    }

    private bool CanAddLayer(LayoutBlock block, double layerThickness)
    {
        // The first layer in a block pays no cutter loss and only has to fit within the material
        // thickness, plus the tolerance.
        if (block.Layers.Count == 0) return layerThickness <= AppConstants.MATERIAL_THICKNESS + THRESHOLD_YIELD;
        // A block is sealed once a layer was added with the reduced end loss. After that, nothing
        // more may be stacked.
        if (block.IsSealed) return false;

        if (block.AccumulatedThickness + AppConstants.CUTTER_LOSS + layerThickness <= AppConstants.MATERIAL_THICKNESS + THRESHOLD_YIELD)
            return true;

        // As a fallback, a layer may be added with only a 1 mm loss at the top of the block. For
        // example, with a material thickness of 100, a cutter loss of 5 and 90 mm already used, a
        // 6 mm layer fails 90 + 5 + 6 = 101 but passes 90 + 1 + 6 = 97.
        if (block.AccumulatedThickness + MIN_END_LOSS + layerThickness <= AppConstants.MATERIAL_THICKNESS + THRESHOLD_YIELD)
            return true;

        return false;
    }

    /// <summary>
    /// Calculate effective cutting loss for adding a layer
    /// Empty block → 0; full cutter loss if it still fits; otherwise MIN_END_LOSS
    /// </summary>
    private double CalculateEffectiveLoss(LayoutBlock block, double layerThickness)
    {
        // This uses the same conditions as CanAddLayer, so any layer that check accepts gets the
        // loss it was accepted with. It does not check the fit itself and returns MIN_END_LOSS
        // even when that does not fit either.
        if (block.Layers.Count == 0) return 0;
        if (block.AccumulatedThickness + AppConstants.CUTTER_LOSS + layerThickness <= AppConstants.MATERIAL_THICKNESS + THRESHOLD_YIELD)
            return AppConstants.CUTTER_LOSS;
        return MIN_END_LOSS;
    }

    private void AddLayer(LayoutBlock block, LayoutLayer layer)
    {
        // The loss is worked out before the layer is added, because it depends on the layer count
        // and the thickness before this layer.
        double effLoss = CalculateEffectiveLoss(block, layer.Thickness);
        // Using the reduced end loss seals the block
        if (block.Layers.Count > 0 && effLoss < AppConstants.CUTTER_LOSS - THRESHOLD_YIELD)
            block.IsSealed = true;
        block.Layers.Add(layer);
        // Accumulated thickness is the sum of all layer thicknesses plus each loss between layers,
        // and the search and all yield figures depend on it.
        block.AccumulatedThickness += effLoss + layer.Thickness;
    }

    private List<LayoutBlock> DeepCloneBlocks(List<LayoutBlock> original)
    {
        var newBlocks = new List<LayoutBlock>(original.Count);
        int idx = 1;
        foreach (var b in original)
        {
            var clone = b.DeepClone();
            // IDs are renumbered by position, so a block's ID in the kept solution does not have
            // to match its ID during the search.
            clone.BlockID = $"{GetBlockIDPrefix()}{idx++}";
            newBlocks.Add(clone);
        }
        return newBlocks;
    }

    protected void RecalculateBlockStats(List<LayoutBlock> blocks)
    {
        foreach (var block in blocks)
        {
            double blockUsedArea = 0;
            double blockUsedVolume = 0;
            foreach (var layer in block.Layers)
            {
                // Values the packing algorithm already set are kept. Only values at or below the
                // tolerance are recomputed from the placements.
                if (layer.UsedArea <= THRESHOLD_YIELD && layer.Placements != null && layer.Placements.Count > 0)
                {
                    layer.UsedArea = layer.Placements.Sum(p => p.Width * p.Height);
                }
                if (layer.YieldRate <= THRESHOLD_YIELD && AppConstants.MATERIAL_TOTAL_AREA > 0)
                {
                    layer.YieldRate = layer.UsedArea / AppConstants.MATERIAL_TOTAL_AREA;
                }
                if (layer.UsedVolume <= THRESHOLD_YIELD && layer.Placements != null && layer.Placements.Count > 0)
                {
                    layer.UsedVolume = layer.Placements.Sum(p => p.Width * p.Height * p.ActualThickness);
                }
                double layerTotalVolume = AppConstants.MATERIAL_TOTAL_AREA * layer.Thickness;
                if (layer.VolumeYield <= THRESHOLD_YIELD && layerTotalVolume > THRESHOLD_YIELD)
                {
                    layer.VolumeYield = layer.UsedVolume / layerTotalVolume;
                }
                blockUsedArea += layer.UsedArea;
                blockUsedVolume += layer.UsedVolume;
            }

            // Area yield is measured against one full material sheet per layer. For example, 2
            // layers with a combined used area of 1.2 sheets give a yield of 0.6.
            double totalBlockArea = AppConstants.MATERIAL_TOTAL_AREA * block.Layers.Count;
            block.UsedArea = blockUsedArea;
            block.YieldRate = totalBlockArea > THRESHOLD_YIELD ? blockUsedArea / totalBlockArea : 0;

            // Volume yield uses the accumulated thickness, so cutter losses lower it just as they
            // lower GlobalVolumeYield.
            double totalBlockVolume = AppConstants.MATERIAL_TOTAL_AREA * block.AccumulatedThickness;
            block.UsedVolume = blockUsedVolume;
            block.VolumeYield = totalBlockVolume > THRESHOLD_YIELD ? blockUsedVolume / totalBlockVolume : 0;

            // Placements are counted once per layer, and a layer with null placements counts as
            // zero.
            block.TotalPartCount = block.Layers.Sum(l => l.Placements?.Count ?? 0);
        }
    }

    /// <summary>
    /// 按指定零件顺序生成布局图层方案
    /// 【纯粹排序映射】— 不包含去重/回收/重选
    /// </summary>
    protected (List<LayoutBlock> blocks, int totalUnplaced) GenerateBlocksForOrder(
        int[] order, List<PartItem> originalParts, IPackingAlgorithm algo)
    {
        // 按照给定排列克隆零件
        var workingParts = new List<PartItem>(order.Length);
        // Clones keep the caller's parts unchanged, so the same originals can be packed again in
        // many different orders.
        foreach (var idx in order)
        {
            var clone = originalParts[idx].Clone();
            clone.IsPlaced = false;
            workingParts.Add(clone);
        }
        
        // 设置动态间距
        algo.SetDynamicGapThreshold(workingParts);
        
        var layers = new List<LayoutLayer>();
        int layerIdx = 0;
        int scanIdx = 0;

        // 纯粹逐个零件独立排序输出，保障质量
        while (scanIdx < workingParts.Count)
        {
            // Each part that is still unplaced becomes the seed of a new layer. Parts placed
            // earlier in the scan are skipped.
            if (workingParts[scanIdx].IsPlaced)
            {
                scanIdx++;
                continue;
            }

            // The layer number goes up before the seed is tried, so a failed seed uses up a
            // number, and layer numbers can then have gaps.
            layerIdx++;
            var workLayer = new LayoutLayer { LayerID = $"BLOCK-SA-{layerIdx}", LayerNo = layerIdx };
            // Each layer is initialised fresh before its seed part is placed.
            algo.InitializeLayer(workLayer);

            var part = workingParts[scanIdx];
            if (algo.TryPlacePart(part, workLayer, out var pl, 1))
            {
                pl.OriginalIndex = part.OriginalIndex;
                pl.PlacementNo = 1;
                pl.ActualThickness = part.Thickness;
                algo.PlacePart(workLayer, pl);
                // The seed part sets the layer's thickness. Only parts that are equally thick or
                // thinner can join the layer later.
                workLayer.Thickness = part.Thickness;
                part.IsPlaced = true;
            }
            else
            {
                // A seed that does not fit into an empty layer stays unplaced and is included in
                // the unplaced count, unless another layer's gap filling places it later.
                scanIdx++;
                continue;
            }

            // 在当前图层中按次序扫描并放置其他零件 (同厚度优先排队摆放)
            int cursor = 2;
            // Only parts after the seed are scanned, in the given order. The cursor goes up only
            // on a successful placement, so placement numbers run without gaps.
            for (int j = scanIdx + 1; j < workingParts.Count; j++)
            {
                var testPart = workingParts[j];
                if (testPart.IsPlaced || testPart.Thickness > workLayer.Thickness) continue;

                if (algo.TryPlacePart(testPart, workLayer, out var placement, cursor))
                {
                    placement.OriginalIndex = testPart.OriginalIndex;
                    placement.PlacementNo = cursor++;
                    placement.ActualThickness = testPart.Thickness;
                    algo.PlacePart(workLayer, placement);
                    testPart.IsPlaced = true;
                }
            }

            // Gap filling gets the whole working list rather than just the parts after the seed,
            // and its placements mark parts as placed, which the outer scan then skips.
            algo.TryToFillGaps(workingParts, workLayer);
            // Volume stats are worked out here from the finished placements, before the layers are
            // stacked into blocks.
            workLayer.RecalculateVolumeStats(AppConstants.MATERIAL_TOTAL_AREA);
            layers.Add(workLayer);

            scanIdx++;  // 移进下一个起始边界
        }

        int unplacedCount = workingParts.Count(p => !p.IsPlaced);
        // Layers are only stacked once every part has had a chance to be placed, and the unplaced
        // count goes back to the caller alongside the blocks.
        var blocks = CombineLayersToBlocks(layers);
        return (blocks, unplacedCount);
    }
}
