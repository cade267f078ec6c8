/*
 * Decides whether an input read that contains ambiguous CSV rows may go on, and builds the user
 * warning and the log line about those rows. RequiresConfirmation is true only when a result
 * exists and has ambiguous rows. CanProceed refuses a Cancelled decision in every case, lets any
 * other decision through when no confirmation is needed, and otherwise demands Confirmed. Both
 * message builders list at most MESSAGE_SAMPLE_LIMIT rows and state how many more were left out.
 */
using System.Collections.Generic;
using System.Linq;

namespace NESTINGTOOL.IO;

internal static class AmbiguousCsvGate
{
    /// <summary>
    /// Caps how many rows either message lists; with 8 ambiguous rows, 5 are shown and the other 3
    /// are summarised as a count.
    /// </summary>
    internal const int MESSAGE_SAMPLE_LIMIT = 5;

    internal static bool RequiresConfirmation(InputReadResult? result)
    {
        return result != null && result.HasAmbiguousRows;
    }

    internal static bool CanContinue(bool acknowledged)
    {
        return acknowledged;
    }

    /// <summary>
    /// Cancelled is tested first, so it blocks even a null result or one with no ambiguous rows.
    /// </summary>
    internal static bool CanProceed(InputReadResult? result, AmbiguousCsvDecision decision)
    {
        if (decision == AmbiguousCsvDecision.Cancelled)
            return false;

        if (!RequiresConfirmation(result))
            return true;

        return decision == AmbiguousCsvDecision.Confirmed;
    }

    internal static string BuildConfirmedLogMessage(IReadOnlyList<AmbiguousCsvRow>? rows)
    {
        if (rows == null || rows.Count == 0)
            return "CSV import ambiguity was confirmed by the user.";

        List<int> lineNumbers = rows.Select(row => row.LineNumber).ToList();
        string sample = string.Join(", ", lineNumbers.Take(MESSAGE_SAMPLE_LIMIT).Select(line => $"#{line}"));
        // Zero or negative when the list fits within the limit, so the suffix appears only when
        // rows were cut; 7 rows give five "#n" entries followed by "(+2 more)".
        int hidden = lineNumbers.Count - MESSAGE_SAMPLE_LIMIT;
        if (hidden > 0)
            sample += $" (+{hidden} more)";

        return $"CSV import ambiguity was confirmed by the user for {rows.Count} row(s): {sample}.";
    }

    internal static string BuildMessage(IReadOnlyList<AmbiguousCsvRow>? rows)
    {
        var builder = new System.Text.StringBuilder();
        // A null list is reported as zero rows, and the per-row section below is skipped.
        int count = rows?.Count ?? 0;

        builder.AppendLine($"NestingTool found {count} ambiguous CSV row(s).");
        builder.AppendLine("The importer can finish the job automatically for rows where the UI interpretation cannot serve a sensible nest.");
        builder.AppendLine("That result may still be very wrong, so this tool will not continue until this warning has been acknowledged now or on the next UI prompt.");
        builder.AppendLine();
        builder.AppendLine("What the importer thinks:");

        if (rows != null)
        {
            foreach (AmbiguousCsvRow row in rows.Take(MESSAGE_SAMPLE_LIMIT))
            {
                builder.AppendLine($"  Line {row.LineNumber}: suspected fields [{row.SuspectedFields}]");
                builder.AppendLine($"    Current interpretation: {row.CurrentInterpretation}");
                builder.AppendLine($"    Alternatives: {row.AlternativeInterpretations}");
            }

            int hidden = count - MESSAGE_SAMPLE_LIMIT;
            if (hidden > 0)
                builder.AppendLine($"  ... and {hidden} more ambiguous row(s).");
        }

        builder.AppendLine();
        builder.AppendLine("Automatic handling can be reduced confidence for the same file, or incompatible with auto NestingTool because one row may span multiple source fields.");
        builder.AppendLine("Fix hint: normalise the CSV so every row has the same number of fields,");
        builder.AppendLine("export with consistent quoting,");
        builder.AppendLine("or use a single descriptor delimiter.");
        // Append rather than AppendLine, so the text ends on the prompt with no trailing newline.
        builder.Append("Type ACKNOWLEDGE to continue, or anything else to cancel.");

        return builder.ToString();
    }
}
