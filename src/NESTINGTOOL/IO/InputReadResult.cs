/*
 * Holds the outcome of reading input: accepted parts, skipped parts, ambiguous CSV rows and the
 * encoding to use for output. The constructor turns null lists into empty ones, so
 * HasAmbiguousRows can count without a null check. Accepted parts are handed out only through
 * GetPartsForSolver, which asks AmbiguousCsvGate.CanProceed first and throws
 * OperationCanceledException when it refuses.
 */
using System;
using System.Collections.Generic;
using NESTINGTOOL.Models;

namespace NESTINGTOOL.IO;

internal sealed class InputReadResult
{
    /// <summary>
    /// Private, with GetPartsForSolver as its only reader, so parts are reached only after the gate
    /// check.
    /// </summary>
    private readonly List<PartItem> _parts;

    internal List<SkippedPart> SkippedParts { get; }

    internal IReadOnlyList<AmbiguousCsvRow> AmbiguousRows { get; }

    internal System.Text.Encoding OutputEncoding { get; }

    internal bool HasAmbiguousRows => AmbiguousRows.Count > 0;

    internal InputReadResult(
        List<PartItem> parts,
        List<SkippedPart> skippedParts,
        IReadOnlyList<AmbiguousCsvRow> ambiguousRows,
        System.Text.Encoding outputEncoding)
    {
        _parts = parts ?? new List<PartItem>();
        SkippedParts = skippedParts ?? new List<SkippedPart>();
        AmbiguousRows = ambiguousRows ?? Array.Empty<AmbiguousCsvRow>();
        OutputEncoding = outputEncoding;
    }

    internal List<PartItem> GetPartsForSolver(AmbiguousCsvDecision decision)
    {
        if (!AmbiguousCsvGate.CanProceed(this, decision))
            throw new OperationCanceledException("Ambiguous CSV import discussion was cancelled.");

        return _parts;
    }

    internal string BuildAmbiguousCsvMessage() =>
        AmbiguousCsvGate.BuildMessage(AmbiguousRows);
}
