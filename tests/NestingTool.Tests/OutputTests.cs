/*
 * Runs logic A on the small-sheet data and checks the exported files in a temporary folder: the
 * result CSV's columns, failure handling in the debug export, and the PDF page count.
 */
using System.Globalization;
using App.Text;
using NESTINGTOOL.Core;
using NESTINGTOOL.IO;
using NESTINGTOOL.Models;
using PdfSharp.Pdf;
using Xunit;

namespace NestingTool.Tests;

public sealed class OutputTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory().FullName;

    public void Dispose() => Directory.Delete(_folder, recursive: true);

    private static List<LogicResult> RunA(List<PartItem> parts)
    {
        NestingContext.SetContext(TestData.SmallSheet());
        return LogicExecutor.ExecuteWithResult(parts, "A");
    }

    [Fact]
    public void Result_csv_has_one_row_per_placement_with_its_figures()
    {
        List<LogicResult> results = RunA(TestData.TwoThicknesses());
        string path = Path.Combine(_folder, "out.csv");

        CsvWriter.SaveMultipleResultsToCsv(results, path);

        List<Placement> placed = results[0].Blocks.SelectMany(b => b.Layers).SelectMany(l => l.Placements).ToList();
        // The first line is the header.
        string[] rows = File.ReadAllLines(path).Skip(1).ToArray();
        Assert.Equal(placed.Count, rows.Length);
        string[] first = rows[0].Split(',');
        // Column 4 holds PartID and columns 7 to 11 hold X, Y, width, height and thickness. They
        // are parsed with the invariant culture, so a decimal point is expected.
        Assert.Equal((placed[0].PartID, placed[0].X, placed[0].Y, placed[0].Width, placed[0].Height, placed[0].ActualThickness),
            (first[4], Num(first[7]), Num(first[8]), Num(first[9]), Num(first[10]), Num(first[11])));
    }

    private static double Num(string text) => double.Parse(text, CultureInfo.InvariantCulture);

    [Fact]
    public void Failing_pdf_is_reported_in_the_aggregate_and_the_traceability_file_is_still_written()
    {
        List<LogicResult> results = RunA(TestData.TwoThicknesses());
        string basePath = Path.Combine(_folder, "out.csv");
        // A directory created at the export path makes writing a file there fail.
        Directory.CreateDirectory(DxfWriter.BuildExportPath(basePath, results[0].LogicName, StringTable.GetString403()));

        // Export gathers failures into one AggregateException instead of stopping at the first
        // one. That single failure leaves the traceability file still written.
        var error = Assert.Throws<AggregateException>(() => DebugDataExporter.Export(results, basePath, null));

        Assert.Single(error.InnerExceptions);
        Assert.True(File.Exists(TraceabilityWriter.BuildExportPath(basePath)));
    }

    [Fact]
    public void Pdf_report_has_a_summary_page_and_a_page_per_layer()
    {
        LogicResult result = RunA(TestData.TwoThicknesses())[0];

        PdfDocument document = PdfExporter.BuildDocument(result);

        // The page count is at least one summary page plus one page per layer.
        Assert.True(document.PageCount >= 1 + result.Blocks.Sum(b => b.Layers.Count));
    }
}
