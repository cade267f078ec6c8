/*
 * Ranks nesting results and returns the position of the best successful one. FindBestIndex scans
 * the list and keeps a running champion chosen through IsBetter. IsBetter prefers fewer excluded
 * parts, and on a tie it defers to IsAnalysisBetter, which compares analysis metrics tier by tier.
 */
using NESTINGTOOL.Models;

namespace NESTINGTOOL.Core;

/// <summary>
/// Auto Best seçicisi: uğurlu nəticələr arasından ən yaxşısını seçir.
/// </summary>
internal static class BestResultSelector
{
    /// <summary>
    /// Ən yaxşı nəticənin indeksini qaytarır; real nəticə yoxdursa -1.
    /// </summary>
    internal static int FindBestIndex(IReadOnlyList<LogicResult> results)
    {
        if (results == null) return -1;
        int bestIndex = -1;
        for (int i = 0; i < results.Count; i++)
        {
            LogicResult r = results[i];
            if (r == null || !r.Success || r.Analysis == null) continue;
            // IsBetter is strict, so on a tie the earlier entry stays best; a null list, an empty
            // list or one with no successful analysed entry returns -1.
            if (bestIndex < 0 || IsBetter(r, results[bestIndex])) bestIndex = i;
        }
        return bestIndex;
    }

    /// <summary>
    /// Çağırılan <c>challenger</c>-in <c>champion</c>-u keçib-keçmədiyini
    /// qiymətləndirir.
    /// </summary>
    internal static bool IsBetter(LogicResult challenger, LogicResult champion)
    {
        if (champion == null) return true;
        if (challenger == null) return false;
        if (challenger.TotalExcludedCount != champion.TotalExcludedCount)
            return challenger.TotalExcludedCount < champion.TotalExcludedCount;
        return IsAnalysisBetter(challenger.Analysis, champion.Analysis);
    }

    internal static bool IsAnalysisBetter(Analytics.AnalysisResult challenger, Analytics.AnalysisResult champion)
    {
        if (champion == null) return true;
        if (challenger == null) return false;

        // Fewer blocks wins outright, and the later tiers are compared only when the block counts
        // are equal.
        if (challenger.TotalBlocks < champion.TotalBlocks) return true;
        if (challenger.TotalBlocks > champion.TotalBlocks) return false;

        // Remnant Z, yield and max X only decide the outcome when the difference is larger than
        // the tolerances 1.0, 0.001 and 10.0.
        if (challenger.TotalRemnantZ > champion.TotalRemnantZ + 1.0) return true;
        if (champion.TotalRemnantZ > challenger.TotalRemnantZ + 1.0) return false;

        if (challenger.GlobalVolumeYield > champion.GlobalVolumeYield + 0.001) return true;
        if (champion.GlobalVolumeYield > challenger.GlobalVolumeYield + 0.001) return false;

        // Example: with equal blocks, remnant 120.5 vs 120.0 and yield 0.8505 vs 0.8500 both fall
        // through, and max X 990 vs 1000 is not below 990, so the challenger loses.
        return challenger.TotalMaxX < champion.TotalMaxX - 10.0;
    }
}
