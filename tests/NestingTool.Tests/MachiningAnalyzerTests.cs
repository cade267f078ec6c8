/*
 * Checks MachiningAnalyzer's time and cost figures for one 20 mm layer holding two placements.
 */
using NESTINGTOOL.Analytics;
using NESTINGTOOL.Models;
using Xunit;

namespace NestingTool.Tests;

public class MachiningAnalyzerTests
{
    [Fact]
    public void Time_and_cost_follow_passes_safety_factor_setup_and_rate()
    {
        var layer = new LayoutLayer
        {
            LayerID = "L1",
            Thickness = 20,
            Placements =
            {
                new Placement { X = 5, Y = 5, Width = 100, Height = 50, ActualThickness = 20 },
                new Placement { X = 110, Y = 5, Width = 200, Height = 100, ActualThickness = 20 },
            },
        };
        var blocks = new List<LayoutBlock> { new LayoutBlock { BlockID = "B1", Layers = { layer }, AccumulatedThickness = 20 } };
        // A cutting depth of 8 against a thickness of 20 forces rounding up to three passes.
        var config = new MachiningConfig { CuttingDepth = 8, FeedRate = 400, SafetyFactor = 1.1, SetupTimePerLayer = 10, CostPerMinute = 2 };

        AnalysisResult result = new MachiningAnalyzer().Analyze(blocks, config);

        // Perimeter 2*(150) + 2*(300) = 900; ceil(20 / 8) = 3 passes; 900 * 3 / 400 * 1.1 = 7.425.
        Assert.Equal(1, result.TotalLayers);
        Assert.Equal(3, result.TotalCuttingPasses);
        Assert.Equal(7.425, result.TotalPureProcessingTime, 9);
        // The pure time of 7.425 plus the 10-minute setup for the single layer gives 17.425.
        Assert.Equal(17.425, result.TotalMachiningTime, 9);
        // The total time of 17.425 at a rate of 2 per minute gives 34.85; nine decimal places
        // absorb floating-point error.
        Assert.Equal(34.85, result.TotalCost, 9);
    }
}
