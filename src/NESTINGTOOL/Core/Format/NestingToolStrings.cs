using NESTINGTOOL.IO;

namespace NESTINGTOOL.Core.Format;

/// <summary>
/// Fixed texts of the summary and traceability CSV exports.
/// </summary>
internal static class NestingToolStrings
{
    internal static class SummaryCsv
    {
        internal const string Suffix = SummaryCsvWriter.SUMMARY_SUFFIX;
        internal const string ExportLabel = "Summary CSV";
        internal const string NoData = "Summary CSV: no successful result with blocks, nothing written.";
        internal const string ExportDonePrefix = "Summary CSV written: ";
        internal const string ExportDoneSuffix = " row(s) -> ";
        internal const string ErrorPrefix = "Summary CSV export failed: ";
        internal const string AnalysisNull = "Summary CSV: no analysis for ";
        internal const string DegradedMode = "; the result cannot be summarised.";
        internal const string CsvDelimiter = ",";
        internal const string QuoteChar = "\"";
        internal const string EscapedQuote = "\"\"";
        internal const string NewlineLf = "\n";
        internal const string NewlineCr = "\r";
        internal const string FormulaGuardPrefix = "'";
        internal const string BoolTrue = "true";
        internal const string BoolFalse = "false";
    }

    internal static class Traceability
    {
        internal const string Suffix = TraceabilityWriter.TRACEABILITY_SUFFIX;
        internal const string NoTraceData = "Traceability CSV: no order or lot numbers, nothing written.";
    }

    internal static class TraceabilityCsv
    {
        internal const string ExportLabel = "Traceability CSV";
        internal const string SummaryMarker = "#SUMMARY";
        internal const string ExportDonePrefix = "Traceability CSV written: ";
        internal const string ErrorPrefix = "Traceability CSV export failed: ";
    }
}
