/*
 * Runs the genetic-plus-annealing optimizer and the annealing refiner on small-sheet data, then
 * checks the resulting layouts with LayoutValidator. A fixed seed keeps these runs repeatable.
 */
using BlockSupport;
using NESTINGTOOL.Core;
using NESTINGTOOL.Models;
using NESTINGTOOL.Solvers;
using NESTINGTOOL.Solvers.GeneticAlgorithm;
using Xunit;

namespace NestingTool.Tests;

public class NestingOptimizerTests
{
    [Fact]
    public void Optimizer_places_every_part_and_reports_each_generation_in_order()
    {
        NestingSettings settings = TestData.SmallSheet();
        NestingContext.SetContext(settings);
        List<PartItem> parts = TestData.TwoThicknesses();
        var reports = new List<(int Generation, int Max, double Fitness)>();

        List<LayoutBlock> blocks;
        // Disposing the optimizer at the end detaches the progress handler.
        using (var optimizer = new NestingOptimizer(seed: 7))
        {
            optimizer.ProgressChanged += (g, max, fitness) => reports.Add((g, max, fitness));
            blocks = optimizer.Optimize(parts, CancellationToken.None);
        }

        BlockCollection validation = LayoutValidator.Validate(
            new LogicResult { LogicCode = "C", Blocks = blocks }, NestingInput.Create(parts, settings));
        Assert.Empty(validation.Items());
        // Generations are reported from 1 to MaxGenerations, each once and in order.
        Assert.Equal(Enumerable.Range(1, settings.MaxGenerations), reports.Select(r => r.Generation));
        Assert.All(reports, r => Assert.Equal(settings.MaxGenerations, r.Max));
        // Sorted and unsorted fitness values are equal, so the best fitness never drops from one
        // generation to the next.
        Assert.Equal(reports.Select(r => r.Fitness).OrderBy(f => f), reports.Select(r => r.Fitness));
    }

    [Fact]
    public void Cancelled_token_stops_the_run()
    {
        NestingContext.SetContext(TestData.SmallSheet());
        using var optimizer = new NestingOptimizer();

        // A token that is already cancelled stops the run with OperationCanceledException or a
        // type derived from it.
        Assert.ThrowsAny<OperationCanceledException>(() =>
            optimizer.Optimize(TestData.TwoThicknesses(), new CancellationToken(canceled: true)));
    }

    [Fact]
    public void Refine_searches_from_an_ordinary_starting_temperature()
    {
        NestingSettings settings = TestData.SmallSheet();
        // A population of 2 and a single generation leave the genetic result weak, giving
        // refinement room to improve it.
        settings.PopulationSize = 2;
        settings.MaxGenerations = 1;
        settings.InitialTemp = 1000;
        NestingContext.SetContext(settings);
        List<PartItem> parts = TestData.TwoThicknesses();
        GeneticSolver.GAResult start = new GeneticSolver(seed: 3).Solve(parts);

        GeneticSolver.GAResult refined = new SARefineSolver(seed: 3).Refine(parts, start);

        // Higher fitness is better, and the refined result must gain more than 1.0 while still
        // validating cleanly.
        Assert.True(refined.Fitness > start.Fitness + 1.0);
        BlockCollection validation = LayoutValidator.Validate(
            new LogicResult { LogicCode = "C", Blocks = refined.Blocks }, NestingInput.Create(parts, settings));
        Assert.Empty(validation.Items());
    }
}
