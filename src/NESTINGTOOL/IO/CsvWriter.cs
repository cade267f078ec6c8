using System.Globalization;
using NESTINGTOOL.Core;
using NESTINGTOOL.Core.Validation;
using NESTINGTOOL.Models;

namespace NESTINGTOOL.IO;

/// <summary>
/// Writes the main result file: one row per placement of every successful result.
/// </summary>
internal static class CsvWriter
{
    private const string EXPORT_LABEL = "Result CSV";
    private const string HEADER = "LogicType,BlockID,LayerID,PlacementNo,PartID,OrderNo,LotNo,X,Y,Width,Height,Thickness,IsRotated";

    /// <summary>
    /// The export gate runs first; a write failure propagates to the caller.
    /// </summary>
    internal static void SaveMultipleResultsToCsv(List<LogicResult> results, string path, System.Text.Encoding? encoding = null)
    {
        ExportValidationGate.EnsureWritable(results, EXPORT_LABEL);

        int rows = 0;
        using (var writer = new StreamWriter(path, append: false, encoding: encoding ?? new System.Text.UTF8Encoding(true)))
        {
            writer.WriteLine(HEADER);
            foreach (LogicResult result in (results ?? []).Where(r => r != null && r.Success && r.Blocks != null))
            {
                string logic = SummaryCsvWriter.EscapeCsvField(result.LogicName ?? result.LogicCode);
                foreach (LayoutBlock block in result.Blocks)
                    foreach (LayoutLayer layer in block.Layers)
                        foreach (Placement p in layer.Placements)
                        {
                            writer.WriteLine(string.Join(",", [
                                logic,
                                SummaryCsvWriter.EscapeCsvField(block.BlockID),
                                SummaryCsvWriter.EscapeCsvField(layer.LayerID),
                                p.PlacementNo.ToString(CultureInfo.InvariantCulture),
                                SummaryCsvWriter.EscapeCsvField(p.PartID),
                                SummaryCsvWriter.EscapeCsvField(p.OrderNo),
                                SummaryCsvWriter.EscapeCsvField(p.LotNo),
                                p.X.ToString("F2", CultureInfo.InvariantCulture),
                                p.Y.ToString("F2", CultureInfo.InvariantCulture),
                                p.Width.ToString("F2", CultureInfo.InvariantCulture),
                                p.Height.ToString("F2", CultureInfo.InvariantCulture),
                                p.ActualThickness.ToString("F2", CultureInfo.InvariantCulture),
                                p.IsRotated.ToString(),
                            ]));
                            rows++;
                        }
            }
        }
        AppLogger.LogInfo($"{EXPORT_LABEL} written: {rows} placement(s) -> {Path.GetFullPath(path)}");
    }
}
