/*
 * Runs logic A (HybridSolver) or B (ThicknessSolver) on the small-sheet test data. It then checks
 * the blocks with LayoutValidator, wrapping them in a LogicResult that carries the sheet size.
 */
using BlockSupport;
using NESTINGTOOL.Core;
using NESTINGTOOL.Models;
using NESTINGTOOL.Solvers;
using Xunit;

namespace NestingTool.Tests;

public class LayoutTests
{
    private static List<LayoutBlock> Run(string logic, List<PartItem> parts) =>
        logic == "A" ? new HybridSolver().Execute(parts) : new ThicknessSolver().Execute(parts);

    private static BlockCollection Validate(List<LayoutBlock> blocks, List<PartItem> parts, NestingSettings settings) =>
        LayoutValidator.Validate(
            new LogicResult { LogicCode = "T", Blocks = blocks, MaterialWidth = settings.MaterialWidth, MaterialHeight = settings.MaterialHeight },
            NestingInput.Create(parts, settings));

    [Theory]
    [InlineData("A")]
    [InlineData("B")]
    public void Logic_places_every_part_once_inside_the_sheet_without_overlap(string logic)
    {
        NestingSettings settings = TestData.SmallSheet();
        // Settings go into the shared NestingContext before the solver runs.
        NestingContext.SetContext(settings);
        List<PartItem> parts = TestData.TwoThicknesses();

        List<LayoutBlock> blocks = Run(logic, parts);

        Assert.Empty(Validate(blocks, parts, settings).Items());
        List<Placement> placed = blocks.SelectMany(b => b.Layers).SelectMany(l => l.Placements).ToList();
        // Comparing the sorted OriginalIndex lists proves that each part copy is placed exactly
        // once.
        Assert.Equal(parts.Select(p => p.OriginalIndex).OrderBy(i => i), placed.Select(p => p.OriginalIndex).OrderBy(i => i));
        // Each right edge must lie between the offset margin and the sheet width minus that
        // margin.
        Assert.All(placed, p => Assert.InRange(p.X + p.Width, settings.MaterialOffset, settings.MaterialWidth - settings.MaterialOffset));
        Assert.All(blocks, b => Assert.InRange(b.AccumulatedThickness, 0, settings.MaterialThickness));
    }

    [Fact]
    public void Part_larger_than_the_sheet_is_left_out_as_one_inactive_entry_with_its_copies()
    {
        NestingSettings settings = TestData.SmallSheet();
        NestingContext.SetContext(settings);
        // HUGE is 600 by 600, larger than the small sheet, and has three copies.
        List<PartItem> parts = TestData.Parts(("SMALL", 100, 100, 10, 2), ("HUGE", 600, 600, 10, 3));

        BlockCollection validation = Validate(new HybridSolver().Execute(parts), parts, settings);

        // With no active entries and one inactive entry, all three HUGE copies are folded into a
        // single unplaced entry.
        Assert.Equal(0, validation.ActiveCount());
        BlockEntry unplaced = Assert.Single(validation.InactiveItems());
        Assert.Equal(3, unplaced.Copies());
    }
}
