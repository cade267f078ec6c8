/*
 * Writes one CSV summary row per successful nesting result with at least one block, beside a
 * caller-supplied base path. Save filters with IsSummarizable, derives the path via
 * BuildSummaryPath, writes the header, then one BuildRow line per result, whose column order must
 * match that header. HasSummaryRow tells callers beforehand whether Save would write anything.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NESTINGTOOL.Analytics;
using NESTINGTOOL.Core;
using NESTINGTOOL.Core.Format;
using NESTINGTOOL.Core.Validation;
using NESTINGTOOL.Models;

namespace NESTINGTOOL.IO;

internal static class SummaryCsvWriter
{
    internal const string SUMMARY_SUFFIX = "_summary.csv";
    private const string SUMMARY_HEADER = "LogicType,RequiredMaterialCount,WholeMaterialVolumeYield,ProcessingRegionVolumeYield,AverageAreaYield,TotalPartVolumeMm3,TotalMaterialVolumeMm3,TotalReusableRemnantThicknessMm,ReusableRemnantVolumeMm3,PlacedPartCount,InputSkippedPartCount,UnplacedPartCount,IsPartialResult";
    private const string YIELD_FORMAT = "F4";
    private const string LENGTH_FORMAT = "F2";
    private const string VOLUME_FORMAT = "F2";

    /// <summary>
    /// Keeps the base file's directory and name but swaps its extension for the summary suffix,
    /// e.g. out/run.xml gives out/run plus the suffix; a null or empty base yields the bare suffix.
    /// </summary>
    internal static string BuildSummaryPath(string basePath)
    {
        if (string.IsNullOrEmpty(basePath))
        {
            return NestingToolStrings.SummaryCsv.Suffix;
        }

        string directory = Path.GetDirectoryName(basePath) ?? ".";
        string baseName = Path.GetFileNameWithoutExtension(basePath);
        return Path.Combine(directory, $"{baseName}{NestingToolStrings.SummaryCsv.Suffix}");
    }

    internal static bool HasSummaryRow(
        IEnumerable<LogicResult>? results
    )
    {
        // A null sequence gives null from ?.Any, which the == true comparison turns into false.
        return results?.Any(IsSummarizable) == true;
    }

    private static bool IsSummarizable(
        LogicResult? r
    )
    {
        // The property pattern also rejects a null result or a null Blocks list, so only
        // successful results with at least one block count.
        return r is { Success: true, Blocks.Count: > 0 };
    }

    internal static void Save(
        List<LogicResult> results,
        string basePath,
        System.Text.Encoding? encoding = null
    )
    {
        ExportValidationGate.EnsureWritable(results, NestingToolStrings.SummaryCsv.ExportLabel);

        List<LogicResult> summarizable = (results ?? [])
            .Where(IsSummarizable)
            .ToList();

        // With nothing to summarise, only a warning is logged and no file is created, so an
        // existing summary file at that path is left as it was.
        if (summarizable.Count == 0)
        {
            AppLogger.LogWarning(NestingToolStrings.SummaryCsv.NoData);
            return;
        }

        if (encoding == null)
        {
            // Passing true makes the default UTF-8 encoding emit a byte order mark.
            encoding = new System.Text.UTF8Encoding(true);
        }

        string exportPath = BuildSummaryPath(basePath);
        try
        {
            using (StreamWriter writer = new StreamWriter(exportPath, append: false, encoding: encoding))
            {
                writer.WriteLine(SUMMARY_HEADER);
                foreach (LogicResult r in summarizable)
                {
                    writer.WriteLine(BuildRow(r));
                }
            }

            AppLogger.LogInfo($"{NestingToolStrings.SummaryCsv.ExportDonePrefix}{summarizable.Count}{NestingToolStrings.SummaryCsv.ExportDoneSuffix}{Path.GetFullPath(exportPath)}");
        }
        catch (Exception ex)
        {
            AppLogger.LogError(NestingToolStrings.SummaryCsv.ErrorPrefix + ex.Message);
            // Rethrown after logging so callers still see the failure, including an exception from
            // BuildRow raised after earlier rows were written.
            throw;
        }
    }

    private static string BuildRow(
        LogicResult result
    )
    {
        AnalysisResult? analysis = result.Analysis;
        // A result without analysis cannot be summarised; instead of writing blank columns, the
        // whole export is aborted.
        if (analysis == null)
        {
            throw new InvalidOperationException(NestingToolStrings.SummaryCsv.AnalysisNull + (result.LogicName ?? result.LogicCode) + NestingToolStrings.SummaryCsv.DegradedMode);
        }

        AnalysisResult a = analysis;
        string logicType = result.LogicName ?? result.LogicCode;
        string delimiter = NestingToolStrings.SummaryCsv.CsvDelimiter;
        // Field order must stay in step with SUMMARY_HEADER. Invariant culture keeps '.' as the
        // decimal separator in every locale, and F4 rounds yields to four places, e.g. 0.87656
        // becomes 0.8766.
        return string.Join(delimiter, [
            EscapeCsvField(logicType),
            a.TotalBlocks.ToString(CultureInfo.InvariantCulture),
            a.WholeMaterialVolumeYield.ToString(YIELD_FORMAT, CultureInfo.InvariantCulture),
            a.ProcessingRegionVolumeYield.ToString(YIELD_FORMAT, CultureInfo.InvariantCulture),
            a.AverageYield.ToString(YIELD_FORMAT, CultureInfo.InvariantCulture),
            a.TotalPartVolume.ToString(VOLUME_FORMAT, CultureInfo.InvariantCulture),
            a.TotalMaterialVolume.ToString(VOLUME_FORMAT, CultureInfo.InvariantCulture),
            a.TotalRemnantZ.ToString(VOLUME_FORMAT, CultureInfo.InvariantCulture),
            a.ReusableRemnantVolume.ToString(VOLUME_FORMAT, CultureInfo.InvariantCulture),
            a.TotalParts.ToString(CultureInfo.InvariantCulture),
            result.InputSkippedCount.ToString(CultureInfo.InvariantCulture),
            result.UnplacedCount.ToString(CultureInfo.InvariantCulture),
            result.IsPartialResult ? NestingToolStrings.SummaryCsv.BoolTrue : NestingToolStrings.SummaryCsv.BoolFalse,
        ]);
    }

    internal static string EscapeCsvField(
        string value
    )
    {
        if (string.IsNullOrEmpty(value))
        {
            return "";
        }

        // A leading =, +, -, @, tab or CR would let a spreadsheet read the cell as a formula, so
        // such values get the guard prefix in front.
        char first = value[0];
        if (first is '=' or '+' or '-' or '@' or '\t' or '\r')
        {
            value = NestingToolStrings.SummaryCsv.FormulaGuardPrefix + value;
        }

        // Quoting runs after the guard so the prefix ends up inside the quotes; embedded quotes
        // are replaced with the escaped form before wrapping.
        if (value.Contains(NestingToolStrings.SummaryCsv.CsvDelimiter) ||
            value.Contains(NestingToolStrings.SummaryCsv.QuoteChar) ||
            value.Contains(NestingToolStrings.SummaryCsv.NewlineLf) ||
            value.Contains(NestingToolStrings.SummaryCsv.NewlineCr))
        {
            value = value.Replace(NestingToolStrings.SummaryCsv.QuoteChar, NestingToolStrings.SummaryCsv.EscapedQuote);
            return NestingToolStrings.SummaryCsv.QuoteChar + value + NestingToolStrings.SummaryCsv.QuoteChar;
        }

        return value;
    }
}
