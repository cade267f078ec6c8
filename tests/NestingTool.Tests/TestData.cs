using NESTINGTOOL.Core;
using NESTINGTOOL.Models;

namespace NestingTool.Tests;

internal static class TestData
{
    /// <summary>
    /// A 500 x 400 x 50 mm block with small search settings, so every logic runs in moments.
    /// </summary>
    internal static NestingSettings SmallSheet() => new NestingSettings
    {
        MaterialWidth = 500,
        MaterialHeight = 400,
        MaterialThickness = 50,
        CutterLoss = 2,
        PartClearance = 2,
        MaterialOffset = 5,
        PopulationSize = 6,
        MaxGenerations = 4,
        EliteCount = 1,
        EarlyStopStagnation = 4,
        CoolingRate = 0.5,
        Phase2TimeoutMs = 2000,
    };

    /// <summary>
    /// One PartItem per copy of each row, numbered in order as the reader numbers them.
    /// </summary>
    internal static List<PartItem> Parts(params (string Id, double W, double H, double T, int Copies)[] rows)
    {
        var parts = new List<PartItem>();
        foreach (var row in rows)
            for (int c = 0; c < row.Copies; c++)
                parts.Add(new PartItem
                {
                    PartID = row.Id, Width = row.W, Height = row.H, Thickness = row.T,
                    OrderNo = "ORD-1", LotNo = "LOT-1", OriginalIndex = parts.Count,
                });
        return parts;
    }

    /// <summary>
    /// Two thicknesses, eleven parts, more than one layer's worth.
    /// </summary>
    internal static List<PartItem> TwoThicknesses() =>
        Parts(("P1", 200, 150, 10, 3), ("P2", 120, 80, 10, 4), ("P3", 180, 160, 20, 4));
}
