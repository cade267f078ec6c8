/*
 * The constructor puts the small-sheet settings into NestingContext before each test. Each test
 * writes a parts CSV and names result.csv as the output, both in its own folder.
 */
using BlockSupport;
using NESTINGTOOL.Core;
using NESTINGTOOL.IO;
using NESTINGTOOL.Models;
using Xunit;

namespace NestingTool.Tests;

/// <summary>
/// The run as Main starts it, Program.ExecuteLogic, on files in a temporary folder.
/// </summary>
public sealed class ProgramTests : IDisposable
{
    private const string Header = "PartID,Width,Height,Thickness,Quantity,OrderNo,LotNo\n";
    private readonly string _folder = Directory.CreateTempSubdirectory().FullName;

    public ProgramTests() => NestingContext.SetContext(TestData.SmallSheet());

    public void Dispose() => Directory.Delete(_folder, recursive: true);

    private (string Input, string Output) Files(string rows)
    {
        string input = Path.Combine(_folder, "parts.csv");
        File.WriteAllText(input, Header + rows);
        return (input, Path.Combine(_folder, "result.csv"));
    }

    [Fact]
    public void Run_writes_the_result_summary_and_traceability_files()
    {
        var (input, output) = Files("P1,200,150,10,3,ORD-1,LOT-1\nP2,180,160,20,2,ORD-2,LOT-2\n");

        // The two false flags are warnOnInvalidResults and warnOnSkippedParts, so bad rows or
        // unplaced parts abort the run.
        List<LogicResult> results = Program.ExecuteLogic(input, output, "AUTO", false, false);

        Assert.Equal(new[] { "A", "B" }, results.Select(r => r.LogicCode));
        Assert.All(results, r => Assert.True(r.Success));
        // The output has one header line plus 3 + 2 = 5 placements for each of the two logics,
        // giving 11 lines.
        Assert.Equal(1 + 2 * 5, File.ReadAllLines(output).Length);
        Assert.True(File.Exists(SummaryCsvWriter.BuildSummaryPath(output)));
        Assert.True(File.Exists(TraceabilityWriter.BuildExportPath(output)));
    }

    [Fact]
    public void Skipped_rows_stop_the_run_unless_they_are_a_warning()
    {
        // BAD has width 0 and quantity 2.
        var (input, output) = Files("P1,200,150,10,1,,\nBAD,0,150,10,2,,\n");

        Assert.Throws<Program.RunAbortedException>(() => Program.ExecuteLogic(input, output, "A", false, false));
        // The aborted run writes no result file.
        Assert.False(File.Exists(output));

        LogicResult result = Assert.Single(Program.ExecuteLogic(input, output, "A", false, warnOnSkippedParts: true));
        // InputSkippedCount counts copies, so BAD's quantity of 2 gives 2.
        Assert.Equal(2, result.InputSkippedCount);
    }

    [Fact]
    public void Ambiguous_file_stops_the_run_unless_confirmed()
    {
        // Eight fields make "1,200" a possible thousands-separated number.
        var (input, output) = Files("P1,1,200,300,10,1,,\n");

        Assert.Throws<InvalidDataException>(() => Program.ExecuteLogic(input, output, "A", false, false));

        Assert.Single(Program.ExecuteLogic(input, output, "A", false, false, confirmAmbiguousCsv: true));
        Assert.True(File.Exists(output));
    }

    [Fact]
    public void Unplaced_parts_stop_the_run_unless_they_are_a_warning()
    {
        // HUGE does not fit the small sheet, and both of its copies stay unplaced.
        var (input, output) = Files("P1,200,150,10,1,,\nHUGE,600,600,10,2,,\n");

        Assert.Throws<Program.RunAbortedException>(() => Program.ExecuteLogic(input, output, "A", false, false));
        Assert.False(File.Exists(output));

        LogicResult result = Assert.Single(Program.ExecuteLogic(input, output, "A", warnOnInvalidResults: true, false));
        Assert.Equal(2, result.UnplacedCount);
        // Treating unplaced parts as a warning still writes the result file.
        Assert.True(File.Exists(output));
    }
}
