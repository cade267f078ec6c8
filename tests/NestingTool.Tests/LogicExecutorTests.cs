/*
 * Checks that mode B runs only logic B and mode HIBRIDC runs only logic C, and that each result on
 * the two-thickness data succeeds, has an analysis, and leaves no part unplaced.
 */
using NESTINGTOOL.Core;
using NESTINGTOOL.Models;
using Xunit;

namespace NestingTool.Tests;

public class LogicExecutorTests
{
    [Theory]
    [InlineData("B", new[] { "B" })]
    [InlineData("HIBRIDC", new[] { "C" })]
    public void Mode_runs_its_logics_and_each_success_has_its_analysis(string mode, string[] codes)
    {
        NestingContext.SetContext(TestData.SmallSheet());

        List<LogicResult> results = LogicExecutor.ExecuteWithResult(TestData.TwoThicknesses(), mode);

        Assert.Equal(codes, results.Select(r => r.LogicCode));
        Assert.All(results, r => Assert.True(r.Success && r.Analysis != null && r.UnplacedCount == 0));
    }
}
