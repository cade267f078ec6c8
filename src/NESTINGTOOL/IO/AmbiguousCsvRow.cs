/*
 * Carries one CSV row's raw text, parsed values and competing readings as a single immutable
 * record.
 */
namespace NESTINGTOOL.IO;

/// <summary>
/// Positional record with value equality over all thirteen values; among the parsed values only
/// ParsedQuantity is numeric.
/// </summary>
public sealed record AmbiguousCsvRow(
    int LineNumber,
    string RawLine,
    string ParsedWidth,
    string ParsedHeight,
    string ParsedThickness,
    int ParsedQuantity,
    string ParsedOrderNo,
    string ParsedLotNo,
    string SuspectedFields,
    string ThousandsCandidate,
    string CurrentInterpretation,
    string AlternativeInterpretations,
    string Reason);
