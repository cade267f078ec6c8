/*
 * Packs parts into layers one layer at a time. Execute copies and orders the parts, then keeps
 * calling OptimizeLayerWithRollback from a cursor into that list. Inside each layer, every
 * successful placement is saved as a PackingCandidate snapshot. FindBestVersion picks one snapshot
 * by thickness-weighted yield, ReleasePartsAfterVersion clears the IsPlaced flag of every part the
 * layer took, and ApplyVersion rebuilds the layer from the chosen snapshot and fills its gaps with
 * remaining parts that are thin enough. The IsPlaced flags on the shared working list are what the
 * cursor helpers read to know which parts are still free, so these steps must run in this order.
 */
using NESTINGTOOL.Algorithms;
using NESTINGTOOL.Models;
using NESTINGTOOL.Core;
using NESTINGTOOL.Analytics;

namespace NESTINGTOOL.Solvers;

/// <summary>
/// 混合优化求解器 - 逐零件摆放 + 版本回滚机制
/// 
/// 【核心设计】
/// 1. 每次成功摆放记录一个版本
/// 2. 版本回滚: 找到最优利用率版本并回滚
/// 3. 回滚后用剩余零件补位
/// </summary>
public class HybridSolver : SolverBase
{
    // 成熟度计算参数
    private const double WEIGHT_PLACEMENT = 0.02;          // 每次尝试失败的权重
    private const double WEIGHT_TOTAL_RATIO = 0.01;        // 总占比的权重
    private const double SIZE_PENALTY = 0.005;             // 大零件惩罚
    
    // 图层完成判断参数
    private const double SINGLE_PART_SPACE_THRESHOLD = 0.01;  // 单零件空间阈值
    private const double AREA_EFFICIENCY_THRESHOLD = 0.05;    // 面积效率阈值 - 收益小于5%停止
    
    // 版本回滚参数
    private const int MAX_ITERATIONS = 50;                 // 最大迭代次数
    private const int MIN_PART_LIMIT = 9999;               // 禁用零件数量限制（优先利用率）
    
    protected override string GetBlockIDPrefix() => "BLOCK";

    /// <summary>
    /// 执行混合优化排版（按厚度+尺寸排序）
    /// </summary>
    public override List<LayoutBlock> Execute(List<PartItem> inputParts) => Execute(inputParts, false);

    /// <summary>
    /// 执行混合优化排版
    /// </summary>
    /// <param name="inputParts">输入零件列表</param>
    /// <param name="preserveOrder">是否保留输入顺序（跳过自动排序）</param>
    public List<LayoutBlock> Execute(List<PartItem> inputParts, bool preserveOrder)
    {
        // A null or empty input returns an empty list before any algorithm call.
        if (inputParts == null || inputParts.Count == 0)
            return new List<LayoutBlock>();

        // 深拷贝零件列表，不修改原始数据
        var workingParts = inputParts.Select(x => { var c = x.Clone(); c.IsPlaced = false; return c; }).ToList();

        // 按厚度+尺寸排序（或保持原始顺序）
        List<PartItem> sortedParts;
        if (preserveOrder)
        {
            sortedParts = workingParts.ToList();
        }
        else
        {
            // Parts are sorted by ascending thickness, so early layers start from thin parts.
            // Within one thickness, taller parts come first and then wider ones.
            sortedParts = workingParts
                .OrderBy(x => x.Thickness)
                .ThenByDescending(x => x.Height)
                .ThenByDescending(x => x.Width)
                .ToList();
        }

        // 设置动态间隙阈值
        Algo.SetDynamicGapThreshold(sortedParts);

        var layers = new List<LayoutLayer>();
        int cursor = FindFirstUnplaced(sortedParts, -1);
        int consecutiveStuckCount = 0;  // 追踪连续无效尝试次数
        int lastCursor = -1;             // 追踪上次的光标位置
        
        // 安全计数器：防止潜在的无限循环
        int safetyCounter = 0;
        // This caps the loop at three rounds per part, for example 30 rounds for 10 parts, even if
        // the cursor logic keeps landing on the same part.
        int maxIterations = sortedParts.Count * 3;  // 最大迭代次数限制

        while (cursor < sortedParts.Count)
        {
            safetyCounter++;
            if (safetyCounter > maxIterations)
            {
                Console.WriteLine("[警告] Execute 循环已达到最大迭代次数，提前结束");
                break;
            }
            
            lastCursor = cursor;
            
            // A placed part at the cursor is skipped. If nothing unplaced lies after it, the
            // search restarts from index 0.
            if (sortedParts[cursor].IsPlaced)
            {
                cursor = FindNextUnplaced(sortedParts, cursor);
                if (cursor >= sortedParts.Count) cursor = FindFirstUnplaced(sortedParts, -1);
                
                // 已放置零件被跳过时不重置计数器
                continue;
            }

            // The layer number passed here only becomes part of the final layer ID given by
            // ApplyVersion.
            var (layer, nextCursor) = OptimizeLayerWithRollback(sortedParts, cursor, layers.Count + 1);
            
            // A layer where every attempt failed comes back empty and is dropped. Its nextCursor
            // is then startCursor + 1.
            if (layer != null && layer.Placements.Count > 0)
                layers.Add(layer);

            // 防止无限循环：检查是否陷入困境
            if (nextCursor <= lastCursor)
            {
                // The returned cursor is the lowest unplaced index in the whole list. After a
                // rollback releases the part at the current cursor, it can equal or precede
                // lastCursor, which counts as being stuck.
                consecutiveStuckCount++;
                
                // On the third stuck round in a row, the cursor jumps to the next unplaced part
                // after the current one.
                if (consecutiveStuckCount >= 3)
                {
                    // 连续3次卡住，强制从下一个未放置零件开始
                    nextCursor = FindNextUnplaced(sortedParts, cursor);
                    consecutiveStuckCount = 0;
                }
                else if (nextCursor == lastCursor)
                {
                    // For example, lastCursor 4 and nextCursor 4 give 5, so the same start is not
                    // retried at once.
                    nextCursor = lastCursor + 1;
                }
                else
                {
                    // nextCursor < lastCursor 不应该发生，强制前进
                    nextCursor = lastCursor + 1;
                }
            }
            else
            {
                consecutiveStuckCount = 0;  // 成功前进时重置计数器
            }

            cursor = nextCursor;
            // Going past the end wraps to the first unplaced part. When none is left,
            // FindFirstUnplaced returns Count and the next check ends the loop.
            if (cursor >= sortedParts.Count)
                cursor = FindFirstUnplaced(sortedParts, -1);
            
            if (cursor >= sortedParts.Count)
                break;  // 所有零件已处理完毕
        }

        // If no layer received a placement, the result is an empty list.
        if (layers.Count > 0)
            return CombineLayersToBlocks(layers);

        return new List<LayoutBlock>();
    }

    /// <summary>
    /// 带回滚的混合优化 - 核心算法
    /// </summary>
    private (LayoutLayer layer, int nextCursor) OptimizeLayerWithRollback(
        List<PartItem> parts, int startCursor, int layerIndex)
    {
        // history[k] holds the layer as it stood after its (k+1)th successful placement.
        var history = new List<PackingCandidate>();
        // This working ID is built from startCursor and is only used in the recorder logs. The
        // returned layer gets a new ID in ApplyVersion.
        var workLayer = new LayoutLayer { LayerID = $"BLOCK-{startCursor}" };
        Algo.InitializeLayer(workLayer);
        
        // placementCounter counts every attempt, failures included, and is passed to TryPlacePart.
        int placementCounter = 0;
        int itemsPlacedThisLayer = 0;  // 只递增实际摆放计数
        int totalConsecutiveFailures = 0;  // 遇到未摆放零件时累加，不重置

        // 主摆放循环 - 限制最大尝试次数防止死循环
        int maxConsecutiveFailures = 20;  // 提前终止阈值
        
        // Only parts from startCursor onward are tried here. Unplaced parts before the cursor can
        // still enter the layer through ApplyVersion's gap fill.
        for (int i = startCursor; i < parts.Count; i++)
        {
            // Twenty failed attempts since the last success end the scan for this layer.
            if (totalConsecutiveFailures >= maxConsecutiveFailures)
            {
                break;  // 连续失败太多次，提前终止这个图层
            }
            
            if (parts[i].IsPlaced) continue;

            placementCounter++;
            if (Algo.TryPlacePart(parts[i], workLayer, out var placement, placementCounter))
            {
                placement.ActualThickness = parts[i].Thickness;
                // The label records which packing algorithm placed the part.
                placement.Algorithm = Algo is GuillotineAlgorithm ? "Guillotine" : "MaxRects";
                // 只有实际摆放成功才递增PlacementNo
                itemsPlacedThisLayer++;
                // PlacementNo counts only successes and starts at 1, so failed attempts leave no
                // gaps in the numbering.
                placement.PlacementNo = itemsPlacedThisLayer;
                
                // 标记为已摆放
                parts[i].IsPlaced = true;
                totalConsecutiveFailures = 0;  // 成功摆放重置计数器
                
                // 执行摆放
                Algo.PlacePart(workLayer, placement);
                
                // 更新厚度
                if (parts[i].Thickness > workLayer.Thickness)
                    workLayer.Thickness = parts[i].Thickness;
                
                // 计算当前版本统计
                var version = CalculateLayerVersion(workLayer, parts, history.Count + 1, placementCounter);
                // A snapshot is taken after each success so that any earlier state of the layer
                // can be chosen later.
                history.Add(version);
            }
            else
            {
                // 增加连续失败计数
                totalConsecutiveFailures++;
            }
        }

        // 回滚分析
        if (history.Count > 0)
        {
            // The returned value is an index into history, not a StepIndex.
            int bestVersion = FindBestVersion(history);
            
            // 记录回滚历史
            var bestV = history[bestVersion];
            var finalV = history[history.Count - 1];
            OptimizationRecorder.LogHybridRollback(
                workLayer.LayerID, finalV.StepIndex, bestV.StepIndex,
                finalV.YieldRate, bestV.YieldRate);
            
            // 记录每个版本的性质
            foreach (var v in history)
            {
                // StepIndex is history position + 1, so exactly one version is marked as selected.
                var isSelected = v.StepIndex == bestV.StepIndex;
                // This uses the same ratio that CalculateLayerVersion stored as YieldRate.
                var volumeYield = v.TotalVolume > THRESHOLD_YIELD ? v.UsedArea / v.TotalVolume : 0;
                OptimizationRecorder.RecordHybridStep(
                    workLayer.LayerID, v.StepIndex, v.PlacementCount, v.YieldRate,
                    volumeYield, isSelected, isSelected ? "选中" : "回滚");
            }
            
            // 释放所有版本中占用零件的 IsPlaced 标志
            //    由最优版本重新摆放，其余零件留给后续图层
            ReleasePartsAfterVersion(history, parts);
            
            // The chosen snapshot is applied only after all flags are cleared, because
            // ApplyVersion matches parts that are still unplaced.
            var resultLayer = ApplyVersion(bestV, parts, layerIndex, startCursor);
            
            // FindFirstUnplaced scans from index 0, so this cursor may lie before startCursor.
            var nextCursor = FindFirstUnplaced(parts, startCursor);
            return (resultLayer, nextCursor);
        }

        // With no successful placement, the layer is empty and the cursor moves one step forward.
        return (new LayoutLayer(), startCursor + 1);
    }

    /// <summary>
    /// 计算版本统计（利用率改为含总厚度）
    /// </summary>
    private PackingCandidate CalculateLayerVersion(LayoutLayer layer, List<PartItem> parts, int iteration, int cursor)
    {
        // Example: MATERIAL_TOTAL_AREA 100 and layer thickness 2, with a 10×5 part of thickness 2
        // and a 10×5 part of thickness 1. Solid volume is 100 + 50 = 150 and container volume is
        // 200, so YieldRate is 0.75.
        var v = new PackingCandidate();
        v.StepIndex = iteration;
        // workLayer keeps receiving placements after this call, so the snapshot stores
        // layer.Clone() instead of the live layer.
        v.Layer = layer.Clone();
        
        // 每个零件的实体体积是 p.Width * p.Height * p.ActualThickness
        // 而非 p.Width * p.Height * layer.Thickness（不同零件可能有不同厚度）
        double solidVolume = layer.Placements.Sum(p => p.Width * p.Height * p.ActualThickness);
        
        // 使用图层实际总厚度计算容器容积
        double layerThickness = layer.Thickness;
        double materialContainerVolume = AppConstants.MATERIAL_TOTAL_AREA * layerThickness;
        
        v.UsedArea = solidVolume;
        v.TotalVolume = materialContainerVolume;
        // Yield can fall after a success. A thicker part raises layer.Thickness and so the
        // container volume, and this drop is what a rollback can undo.
        v.YieldRate = materialContainerVolume > THRESHOLD_YIELD ? solidVolume / materialContainerVolume : 0;
        v.PlacementCount = layer.Placements.Count;
        return v;
    }

    /// <summary>
    /// 找到最优版本: 利用率比后一版本高出动态阈值且为当前最高的版本
    /// </summary>
    private int FindBestVersion(List<PackingCandidate> history)
    {
        if (history.Count == 0) return 0;
        // With one version there is nothing to compare, so index 0 is returned.
        if (history.Count == 1) return 0;
        
        var lastVersion = history[history.Count - 1];
        int lastCursor = lastVersion.PlacementCount;
        
        // 动态(±CONFIG)阈值: 初始放置的零件更有价值
        double utilizationThreshold = AREA_EFFICIENCY_THRESHOLD;
        // The margin depends on the placement count of the last version. It is 0.15 up to 3, 0.10
        // up to 7, 0.07 up to 15, and AREA_EFFICIENCY_THRESHOLD (0.05) above that.
        if (lastCursor <= 3)
            utilizationThreshold = 0.15;   // 前3个零件: 15%阈值
        else if (lastCursor <= 7)
            utilizationThreshold = 0.10;   // 前7个零件: 10%阈值
        else if (lastCursor <= 15)
            utilizationThreshold = 0.07;   // 前15个零件: 7%阈值
        
        // 先找到最高利用率
        int bestIdx = history.Count - 1;
        // The last version is the default and the baseline. An earlier one wins only if it passes
        // both checks below.
        double maxUtil = lastVersion.YieldRate;
        
        // 从后往前扫描（优先考虑更早的、零件更少的版本）
        for (int i = history.Count - 2; i >= 0; i--)
        {
            var v = history[i];
            var nextV = history[i + 1];
            double utilization = v.YieldRate;
            
            // Example: yields [0.40, 0.20, 0.30] with 3 placements give margin 0.15. Index 1 fails
            // because 0.20 is not above 0.45. Index 0 passes because 0.40 is above 0.35, and it
            // also beats 0.30, so index 0 is chosen.
            if (utilization > nextV.YieldRate + utilizationThreshold)
            {
                if (utilization > maxUtil)
                {
                    maxUtil = utilization;
                    bestIdx = i;
                }
            }
        }

        return bestIdx;
    }

    /// <summary>
    /// 释放所有版本中占用零件的 IsPlaced 标志
    /// </summary>
    private void ReleasePartsAfterVersion(List<PackingCandidate> history, List<PartItem> parts)
    {
        // 收集所有版本中零件的原始索引
        var finalVersionPartIndices = new HashSet<int>();
        // Every version's placements are gathered, which covers every part this layer placed.
        foreach (var v in history)
        {
            foreach (var p in v.Layer.Placements)
            {
                finalVersionPartIndices.Add(p.OriginalIndex);
            }
        }
        
        // 释放这些零件，由最优版本重新摆放
        if (finalVersionPartIndices.Count > 0)
        {
            foreach (var part in parts)
            {
                if (finalVersionPartIndices.Contains(part.OriginalIndex))
                {
                    // Flags are cleared for every part the layer took, so ApplyVersion can place
                    // the chosen ones again and the rest stay free.
                    part.IsPlaced = false;
                }
            }
        }
    }
    
    
    /// <summary>
    /// 执行最优版本并释放未使用的零件
    /// </summary>
    private LayoutLayer ApplyVersion(PackingCandidate version, List<PartItem> allParts, int layerIndex, int startCursor)
    {
        // The final ID uses the layer number from Execute instead of the cursor.
        var result = new LayoutLayer { LayerID = $"BLOCK-{layerIndex}" };
        Algo.InitializeLayer(result);
        
        // 只保留在图层中的零件位置
        foreach (var p in version.Layer.Placements)
        {
            // 通过原始索引找到零件
            var part = allParts.FirstOrDefault(x => x.OriginalIndex == p.OriginalIndex && !x.IsPlaced);
            // A part is matched by OriginalIndex and must still be unplaced. Without a match, the
            // snapshot's placement is skipped.
            if (part != null)
            {
                // The placement is re-added from the snapshot's stored position, not searched for
                // again.
                var newP = p.Clone();
                // 记录回滚保留的零件使用的算法
                newP.Algorithm = Algo is GuillotineAlgorithm ? "Guillotine(保留)" : "MaxRects(保留)";

                Algo.PlacePart(result, newP);
                part.IsPlaced = true;
                
                if (part.Thickness > result.Thickness)
                    result.Thickness = part.Thickness;
            }
        }
        
        // 使用当前图层实际达到的厚度作为上限
        // 让图层可以用当前厚度继续填充
        double layerMaxThickness = result.Thickness;
        
        // 获取未被选中且不超过厚度上限的零件（用于精准尾部优化）
        var unplacedParts = allParts.Where(x => !x.IsPlaced && x.Thickness <= layerMaxThickness).ToList();
        
        // Gap filling only takes parts no thicker than the rebuilt layer, so it never raises the
        // layer's thickness.
        if (unplacedParts.Count > 0)
        {
            // 根据算法类型选择合适的填充方法
            if (Algo is MaxRectAlgorithm mra)
            {
                // MaxRectAlgorithm gets its squeeze-and-fill routine. Any other algorithm uses the
                // general TryToFillGaps.
                mra.SqueezeAndFillGaps(unplacedParts, result);
            }
            else
            {
                Algo.TryToFillGaps(unplacedParts, result);
            }

            // 标记通过补位摆放的零件
            var fillerIndices = new HashSet<int>(result.Placements.Select(p => p.OriginalIndex));
            // Every part whose OriginalIndex appears in the result is flagged, which covers both
            // the retained parts and the gap fillers.
            foreach (var p in allParts)
            {
                if (fillerIndices.Contains(p.OriginalIndex))
                {
                    p.IsPlaced = true;
                }
            }
        }
        else
        {
            (Algo as MaxRectAlgorithm)?.SqueezeLayout(result);
        }

        // 重新计算统计
        result.UsedArea = result.Placements.Sum(p => p.Width * p.Height);
        // YieldRate here is the plain area ratio. The thickness-weighted ratio goes into
        // VolumeYield.
        result.YieldRate = result.UsedArea / AppConstants.MATERIAL_TOTAL_AREA;
        result.UsedVolume = result.Placements.Sum(p => p.Width * p.Height * p.ActualThickness);
        // 容器容积
        double containerVol = AppConstants.MATERIAL_TOTAL_AREA * result.Thickness;
        result.VolumeYield = containerVol > THRESHOLD_YIELD
            ? result.UsedVolume / containerVol
            : 0;
        
        return result;
    }

    /// <summary>
    /// It returns parts.Count when no part is unplaced, and callers treat that as the end of the
    /// list.
    /// </summary>
    private int FindFirstUnplaced(List<PartItem> parts, int startFrom)
    {
        for (int i = 0; i < parts.Count; i++)
            if (!parts[i].IsPlaced) return i;
        return parts.Count;
    }

    /// <summary>
    /// The search starts just after current and returns parts.Count when nothing later is unplaced.
    /// </summary>
    private int FindNextUnplaced(List<PartItem> parts, int current)
    {
        for (int i = current + 1; i < parts.Count; i++)
            if (!parts[i].IsPlaced) return i;
        return parts.Count;
    }

    /// <summary>
    /// In this class, UsedArea holds the thickness-weighted solid volume from CalculateLayerVersion
    /// and TotalVolume holds the container volume.
    /// </summary>
    private class PackingCandidate
    {
        public int StepIndex { get; set; }
        public LayoutLayer Layer { get; set; }
        public double UsedArea { get; set; }
        public double TotalVolume { get; set; }
        public double YieldRate { get; set; }
        public int PlacementCount { get; set; }
    }
}
