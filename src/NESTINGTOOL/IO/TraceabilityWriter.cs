/*
 * Exports a traceability CSV: one detail row per placement in successful results, then a blank
 * line and a summary section grouped by logic, order number and lot number. Export happens only
 * when HasTraceabilityData finds a placement with a non-blank order or lot number, but then every
 * placement is written, blank ones included. Order and lot values pass through
 * NormalizeTraceabilityField, and text columns through EscapeField.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NESTINGTOOL.Core;
using NESTINGTOOL.Core.Format;
using NESTINGTOOL.Core.Validation;
using NESTINGTOOL.Models;

namespace NESTINGTOOL.IO;

internal static class TraceabilityWriter
{
    private const string DETAIL_HEADER = "LogicType,OrderNo,LotNo,PartID,BlockID,LayerID,X,Y,Width,Height,IsRotated";
    private const string SUMMARY_HEADER = "#SUMMARY,LogicType,OrderNo,LotNo,PartCount,BlockCount,LayerCount";
    internal const string TRACEABILITY_SUFFIX = "_traceability.csv";

    /// <summary>
    /// Same scheme as the summary path: base directory and name with the traceability suffix in
    /// place of the extension, and the bare suffix for a null or empty base.
    /// </summary>
    internal static string BuildExportPath(string basePath)
    {
        if (string.IsNullOrEmpty(basePath))
        {
            return NestingToolStrings.Traceability.Suffix;
        }

        string directory = Path.GetDirectoryName(basePath) ?? ".";
        string baseName = Path.GetFileNameWithoutExtension(basePath);
        return Path.Combine(directory, $"{baseName}{NestingToolStrings.Traceability.Suffix}");
    }

    internal static bool HasTraceabilityData(
        IEnumerable<LogicResult>? results
    )
    {
        if (results == null)
        {
            return false;
        }

        // Walks results, blocks, layers and placements, skipping nulls and null collections at
        // each level, and stops at the first placement whose trimmed order or lot number is
        // non-blank.
        return results
            .Where(r => r != null && r.Success && r.Blocks != null)
            .SelectMany(r => r.Blocks ?? Enumerable.Empty<LayoutBlock>())
            .Where(b => b != null)
            .SelectMany(b => b.Layers ?? Enumerable.Empty<LayoutLayer>())
            .Where(l => l != null)
            .SelectMany(l => l.Placements ?? Enumerable.Empty<Placement>())
            .Where(p => p != null)
            .Any(p => !string.IsNullOrEmpty(NormalizeTraceabilityField(p.OrderNo))
                      || !string.IsNullOrEmpty(NormalizeTraceabilityField(p.LotNo)));
    }

    internal static void Save(
        List<LogicResult> results,
        string basePath,
        System.Text.Encoding? encoding = null
    )
    {
        ExportValidationGate.EnsureWritable(results, NestingToolStrings.TraceabilityCsv.ExportLabel);

        // Without any order or lot number the file would carry no trace data, so only an info
        // message is logged and no file is written.
        if (!HasTraceabilityData(results))
        {
            AppLogger.LogInfo(NestingToolStrings.Traceability.NoTraceData);
            return;
        }

        if (encoding == null)
        {
            encoding = new System.Text.UTF8Encoding(true);
        }

        string exportPath = BuildExportPath(basePath);
        try
        {
            using (StreamWriter writer = new StreamWriter(exportPath, append: false, encoding: encoding))
            {
                writer.WriteLine(DETAIL_HEADER);

                // Keyed by logic type, order number and lot number; the value holds the placement
                // count and the distinct block and layer IDs seen for that key.
                var groupSummary = new Dictionary<(string LogicType, string OrderNo, string LotNo), (int Count, HashSet<string> Blocks, HashSet<string> Layers)>();
                int placementCount = 0;

                foreach (LogicResult r in results.Where(b => b != null && b.Success && b.Blocks != null))
                {
                    string logicType = r.LogicName ?? r.LogicCode ?? "";
                    foreach (LayoutBlock block in r.Blocks)
                    {
                        if (block.Layers == null)
                        {
                            continue;
                        }

                        // Layer numbers are 1-based per block and advance even past layers with no
                        // placements, so a label reflects the layer's position, e.g. the third
                        // layer of block B1 is B1-L3.
                        int layerIndex = 1;
                        foreach (LayoutLayer layer in block.Layers)
                        {
                            if (layer.Placements == null)
                            {
                                layerIndex++;
                                continue;
                            }

                            string layerID = $"{block.BlockID}-L{layerIndex}";

                            foreach (Placement p in layer.Placements)
                            {
                                string orderNo = NormalizeTraceabilityField(p.OrderNo);
                                string lotNo = NormalizeTraceabilityField(p.LotNo);

                                // Column order must match DETAIL_HEADER; coordinates and sizes use
                                // two decimals in invariant culture, and IsRotated prints as True
                                // or False.
                                writer.WriteLine(string.Join(NestingToolStrings.SummaryCsv.CsvDelimiter, [
                                    EscapeField(logicType),
                                    EscapeField(orderNo),
                                    EscapeField(lotNo),
                                    EscapeField(p.PartID),
                                    EscapeField(block.BlockID),
                                    EscapeField(layerID),
                                    p.X.ToString("F2", CultureInfo.InvariantCulture),
                                    p.Y.ToString("F2", CultureInfo.InvariantCulture),
                                    p.Width.ToString("F2", CultureInfo.InvariantCulture),
                                    p.Height.ToString("F2", CultureInfo.InvariantCulture),
                                    p.IsRotated.ToString(),
                                ]));
                                placementCount++;

                                var key = (LogicType: logicType, OrderNo: orderNo, LotNo: lotNo);
                                if (!groupSummary.TryGetValue(key, out var summary))
                                {
                                    summary = (0, new HashSet<string>(), new HashSet<string>());
                                }
                                summary.Blocks.Add(block.BlockID);
                                summary.Layers.Add(layerID);
                                // The value tuple is a copy, so the incremented count must be
                                // stored back; the two sets are shared references and already hold
                                // the Adds above.
                                groupSummary[key] = (summary.Count + 1, summary.Blocks, summary.Layers);
                            }

                            layerIndex++;
                        }
                    }
                }

                writer.WriteLine();
                writer.WriteLine(SUMMARY_HEADER);

                // Groups come out sorted by logic type, then order number, then lot number; each
                // row gives the placement count and the numbers of distinct blocks and layers.
                foreach (var kvp in groupSummary.OrderBy(k => k.Key.LogicType).ThenBy(k => k.Key.OrderNo).ThenBy(k => k.Key.LotNo))
                {
                    var (lt, order, lot) = kvp.Key;
                    var (count, blocks, layers) = kvp.Value;
                    writer.WriteLine(string.Join(NestingToolStrings.SummaryCsv.CsvDelimiter, [
                        NestingToolStrings.TraceabilityCsv.SummaryMarker,
                        EscapeField(lt),
                        EscapeField(order),
                        EscapeField(lot),
                        count.ToString(CultureInfo.InvariantCulture),
                        blocks.Count.ToString(CultureInfo.InvariantCulture),
                        layers.Count.ToString(CultureInfo.InvariantCulture),
                    ]));
                }

                // The logged count covers every placement written, including those with blank
                // order and lot numbers.
                AppLogger.LogInfo($"{NestingToolStrings.TraceabilityCsv.ExportDonePrefix}{placementCount}{NestingToolStrings.SummaryCsv.ExportDoneSuffix}{Path.GetFullPath(exportPath)}");
            }
        }
        catch (Exception ex)
        {
            AppLogger.LogError(NestingToolStrings.TraceabilityCsv.ErrorPrefix + ex.Message);
            throw;
        }
    }

    private static string EscapeField(
        string value
    )
    {
        if (string.IsNullOrEmpty(value))
        {
            return "";
        }

        // The guard comes before quoting so the prefix sits inside any quotes.
        if (NeedsFormulaGuard(value))
        {
            value = NestingToolStrings.SummaryCsv.FormulaGuardPrefix + value;
        }

        // Unlike EscapeCsvField, quoting here triggers on a literal comma, double quote or LF; a
        // CR after the first character does not cause quoting.
        if (value.Contains(',') ||
            value.Contains('"') ||
            value.Contains('\n'))
        {
            value = value.Replace(NestingToolStrings.SummaryCsv.QuoteChar, NestingToolStrings.SummaryCsv.EscapedQuote);
            return NestingToolStrings.SummaryCsv.QuoteChar + value + NestingToolStrings.SummaryCsv.QuoteChar;
        }

        return value;
    }

    private static bool NeedsFormulaGuard(
        string value
    )
    {
        if (string.IsNullOrEmpty(value))
        {
            return false;
        }

        char first = value[0];
        // Same leading-character set as the summary writer's guard: =, +, -, @, tab and CR.
        return first is '=' or '+' or '-' or '@' or '\t' or '\r';
    }

    private static string NormalizeTraceabilityField(
        string? value
    )
    {
        // Null, empty or whitespace-only values become "", others are trimmed, e.g. "  L01 " gives
        // "L01", so padded and unpadded numbers fall into one summary group.
        if (!string.IsNullOrWhiteSpace(value))
        {
            return value.Trim();
        }

        return "";
    }
}
