// ============================================================================
// NestingTool - 模拟退火精炼求解器 (SARefineSolver)
// ============================================================================
// 以 GA 求解器输出的最优解为初始解，通过模拟退火法对零件顺序进行局部搜索，
// 进一步降低图层总数。
// ============================================================================

using NESTINGTOOL.Algorithms;
using NESTINGTOOL.Models;
using NESTINGTOOL.Core;
using NESTINGTOOL.Solvers.GeneticAlgorithm;
using static NESTINGTOOL.Solvers.GeneticAlgorithm.GeneticSolver;
using NESTINGTOOL.Analytics;

namespace NESTINGTOOL.Solvers;

/// <summary>
/// 模拟退火精炼求解器：以 GA 最优解为初始解进行局部搜索
/// </summary>
public class SARefineSolver : SolverBase
{
    /// <summary>
    /// This constant is not read: the starting temperature comes from
    /// NestingContext, whose default is this value.
    /// </summary>
    private const double INITIAL_TEMP = 100000.0;   // 初始退火温度
    /// <summary>
    /// The loop stops once T is at or below 1. Starting from 100000 with a factor of 0.5, 17 rounds
    /// run: after 16 halvings T is about 1.53, and after 17 it is about 0.76.
    /// </summary>
    private const double FINAL_TEMP = 1.0;          // 终止退火温度
    /// <summary>
    /// Each round makes 50 neighbour evaluations, so the 17 rounds above make 850 layout
    /// generations per worker.
    /// </summary>
    private const int ITERATIONS_PER_TEMP = 50;     // 每个温度等级的迭代次数
    private const double COOLING_RATE = 0.50;       // 冷却系数 (每次降温乘 0.5)
    /// <summary>
    /// This constant is not read.
    /// </summary>
    private const double PENALTY_PER_LAYER = 0.30;  // 每层惩罚权重 (30% 的面积利用率)
    /// <summary>
    /// The penalty is large enough that a single unplaced part outweighs any fitness difference, so
    /// orders that place every part always score better.
    /// </summary>
    internal const double UNPLACED_PENALTY = 1e15;   // 每个未摆放零件的惩罚

    /// <summary>
    /// Both values are read from NestingContext.Current on every access, so RunSa picks up whatever
    /// the current context holds when it starts.
    /// </summary>
    private static double CurrentInitialTemp => NestingContext.Current.InitialTemp;
    private static double CurrentCoolingRate => NestingContext.Current.CoolingRate;

    // 种子值 (可选) — 用于可复现性
    private readonly int? _seed;
    /// <summary>
    /// Without a seed, each worker seeds from a Guid hash, so runs are not repeatable.
    /// </summary>
    public SARefineSolver(int? seed = null) => _seed = seed;

    protected override string GetBlockIDPrefix() => "BLOCK-SA";

    /// <summary>
    /// 重写基类 Execute，SARefine 需要 GA 结果，不走此路径
    /// </summary>
    public override List<LayoutBlock> Execute(List<PartItem> parts)
    {
        throw new NotSupportedException("SARefineSolver 需要 GA 结果，请使用 Refine 方法。");
    }

    /// <summary>
    /// 模拟退火精炼：以 GA 最优解为初始解优化零件顺序
    /// </summary>
    /// <param name="parts">原始零件列表</param>
    /// <param name="gaResult">GA 求解结果 (初始解)</param>
    /// <param name="ct">取消令牌</param>
    /// <returns>精炼后的求解结果 (或原始 GA 结果 — 如果精炼未改善)</returns>
    public GAResult Refine(List<PartItem> parts, GAResult gaResult, CancellationToken ct = default)
    {
        // If inputs are missing, the GA result comes back unchanged. If the GA result itself is
        // null, an empty result is returned instead.
        if (parts == null || parts.Count == 0 || gaResult == null || gaResult.BestOrder == null || gaResult.BestOrder.Length == 0)
            return gaResult ?? new GAResult { Blocks = new List<LayoutBlock>(), BestOrder = Array.Empty<int>(), Fitness = 0 };

        // 初始解: GA 的最优排列
        var currentOrder = (int[])gaResult.BestOrder.Clone();
        // Fitness is negated so that lower scores are better throughout the annealing code.
        double currentScore = -gaResult.Fitness;              // 评分越低越好

        // 多线程实例化 — 每个线程共享初始解但独立搜索
        int N = Math.Max(1, Environment.ProcessorCount);
        var workerBestOrders = new int[N][];
        var workerBestScores = new double[N];

        Console.WriteLine($"[未来色-多线程] 启动 {N} 个并行 SA 搜索线程，初始温度={CurrentInitialTemp}，初始 GA 评分={currentScore:F4}");

        // SA 总体超时 (毫秒)
        int saTimeoutMs = NestingContext.Current.Phase2TimeoutMs;
        // The timeout is converted to Stopwatch ticks. With a Frequency of 10,000,000 ticks per
        // second, 5000 ms adds 50,000,000 ticks. A deadline of 0 means no time limit.
        long saDeadline = saTimeoutMs > 0 ? System.Diagnostics.Stopwatch.GetTimestamp() + System.Diagnostics.Stopwatch.Frequency * saTimeoutMs / 1000 : 0;

        // 并行执行 N 个 SA 搜索
        Parallel.For(0, N, new ParallelOptions { MaxDegreeOfParallelism = N }, t =>
        {
            // Seeding with seed + t gives each worker its own repeatable random stream.
            var localRandom = _seed.HasValue ? new Random(_seed.Value + t) : new Random(Guid.NewGuid().GetHashCode());
            // Each worker gets its own algorithm instance, so no IPackingAlgorithm object is used
            // by two threads at once.
            var localAlgo = SolverBase.CreateAlgorithm();
            // Every worker starts from the same currentOrder. RunSa clones it before changing
            // anything.
            var (confirmedBest, confirmedScore) = RunSa(currentOrder, currentScore, parts, localRandom, localAlgo, ct, saDeadline);
            workerBestOrders[t] = confirmedBest;
            workerBestScores[t] = confirmedScore;
        });

        // 跨线程取最优解
        int bestWorkerIdx = 0;
        // The lowest score wins, and ties go to the lower worker index.
        for (int t = 1; t < N; t++)
        {
            if (workerBestScores[t] < workerBestScores[bestWorkerIdx])
            {
                bestWorkerIdx = t;
            }
        }

        var bestOrder = workerBestOrders[bestWorkerIdx];
        var bestScore = workerBestScores[bestWorkerIdx];

        Console.WriteLine($"[未来色-多线程] 线程 {bestWorkerIdx} 取得最优解 Score={bestScore:F4}");

        // 改善不足 — 返回原始 GA 结果
        if (bestScore >= -gaResult.Fitness - 1.0)
        {
            Console.WriteLine("[未来色] 模拟退火未找到更优解，保持原始结果");
            return gaResult;
        }

        // 按优化后的最优顺序生成最终布局 (使用循环外创建的 algo)
        var algo = SolverBase.CreateAlgorithm();
        // The blocks are generated again because RunSa keeps only orders and scores, not layouts.
        var finalBlocks = GenerateBlocksForOrder(bestOrder, parts, algo).blocks;

        return new GAResult
        {
            Blocks = finalBlocks,
            BestOrder = bestOrder,
            Fitness = -bestScore,
            FinalGeneration = gaResult.FinalGeneration,
            CataclysmCount = gaResult.CataclysmCount
        };
    }

    // ========================================================================
    // 核心退火搜索
    // ========================================================================

    /// <summary>
    /// 执行模拟退火主循环
    /// </summary>
    private (int[] BestOrder, double BestScore) RunSa(
        int[] initialOrder, double initialScore,
        List<PartItem> parts, Random random, IPackingAlgorithm algo,
        CancellationToken ct = default, long deadline = 0)
    {
        var currentOrder = (int[])initialOrder.Clone();
        double currentScore = initialScore;
        var bestOrder = (int[])currentOrder.Clone();
        double bestScore = currentScore;

        double T = CurrentInitialTemp;
        // The cooling factor is clamped to [0.5, 0.9999]. At 0.9999, cooling from 100000 to 1
        // takes about 115,000 rounds, and then the deadline or cancellation ends the search.
        double alpha = Math.Clamp(CurrentCoolingRate, 0.5, 0.9999); // 冷却系数，防止死锁

        // The loop runs while the temperature is above FINAL_TEMP, and each round multiplies it
        // by alpha.
        while (T > FINAL_TEMP)
        {
            // 检查取消请求 (超时或用户取消)
            if (ct.IsCancellationRequested || (deadline > 0 && System.Diagnostics.Stopwatch.GetTimestamp() >= deadline)) break;

            for (int iter = 0; iter < ITERATIONS_PER_TEMP; iter++)
            {
                // 生成邻居: 交换、插入、反转 三种扰动之一
                var neighbor = GenerateNeighbor(currentOrder, random);

                // 评估邻居解 (未摆放零件施加惩罚)
                var (neighborBlocks, neighborUnplaced) = GenerateBlocksForOrder(neighbor, parts, algo);
                // The score is the negated fitness plus 1e15 for each unplaced part.
                double neighborScore = -(CalculateFitnessScore(neighborBlocks) - neighborUnplaced * UNPLACED_PENALTY);

                // 退火标准
                double delta = neighborScore - currentScore;
                // A better neighbour is always accepted. A worse one is accepted with probability
                // exp(-delta/T): for delta 50000 this is about 0.61 at T = 100000 and effectively
                // 0 at T = 2.
                if (delta < 0 || random.NextDouble() < Math.Exp(-delta / T))
                {
                    currentOrder = neighbor;
                    currentScore = neighborScore;

                    if (currentScore < bestScore)
                    {
                        // The best order is cloned because currentOrder may later be replaced by
                        // another neighbour.
                        bestOrder = (int[])neighbor.Clone();
                        bestScore = neighborScore;
                    }
                }
            }

            T *= alpha;
        }

        return (bestOrder, bestScore);
    }

    /// <summary>
    /// 生成邻居解: 随机选择 交换/插入/反转 三种扰动之一
    /// </summary>
    private int[] GenerateNeighbor(int[] order, Random random)
    {
        // The change is made on a copy, so a rejected neighbour leaves the current order
        // untouched.
        var neighbor = (int[])order.Clone();
        double op = random.NextDouble();

        // One random draw picks the move: below 0.5 a swap, below 0.8 an insertion, otherwise a
        // reversal.
        if (op < 0.50)
            DoSwap(neighbor, random);      // 50% 交换
        else if (op < 0.80)
            DoInsertion(neighbor, random);  // 30% 插入
        else
            DoReverse(neighbor, random);    // 20% 反转

        return neighbor;
    }

    /// <summary>
    /// 交换邻域扰动：随机交换两个零件位置
    /// </summary>
    private static void DoSwap(int[] order, Random random)
    {
        int i = random.Next(order.Length);
        int j = random.Next(order.Length);
        // Equal indices leave the neighbour identical to the current order, which costs an
        // evaluation without a change.
        if (i != j)
        {
            int temp = order[i];
            order[i] = order[j];
            order[j] = temp;
        }
    }

    /// <summary>
    /// 插入邻域扰动：将零件从一个位置移动到另一个位置
    /// </summary>
    private static void DoInsertion(int[] order, Random random)
    {
        int n = order.Length;
        int srcIdx = random.Next(n);
        int dstIdx = random.Next(n);
        if (srcIdx == dstIdx) return;

        int value = order[srcIdx];
        if (srcIdx < dstIdx)
        {
            // Example: in [A,B,C,D,E] with source 1 and destination 3, C and D shift left and B
            // lands at 3, giving [A,C,D,B,E].
            Array.Copy(order, srcIdx + 1, order, srcIdx, dstIdx - srcIdx);
            order[dstIdx] = value;
        }
        else
        {
            // Example: in [A,B,C,D,E] with source 3 and destination 1, B and C shift right and D
            // lands at 1, giving [A,D,B,C,E].
            Array.Copy(order, dstIdx, order, dstIdx + 1, srcIdx - dstIdx);
            order[dstIdx] = value;
        }
    }

    /// <summary>
    /// 反转邻域扰动：反转随机子序列
    /// </summary>
    private static void DoReverse(int[] order, Random random)
    {
        int i = random.Next(order.Length);
        int j = random.Next(order.Length);
        if (i == j) return;

        int lo = Math.Min(i, j);
        int hi = Math.Max(i, j);
        // Both ends are included. For example, i = 4 and j = 1 reverse indices 1 through 4.
        Array.Reverse(order, lo, hi - lo + 1);
    }
}
