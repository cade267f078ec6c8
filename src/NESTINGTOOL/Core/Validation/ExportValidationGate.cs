/*
 * Decides whether a batch of LogicResult objects may be exported or written, and throws
 * ExportValidationException when it may not. The three Ensure methods funnel into Gate. Gate
 * builds a BlockCollection per result: a single synthetic entry when the result is null or lacks a
 * validation context or analysis, otherwise a fresh LayoutValidator run. It logs those entries and
 * throws once, after the whole batch, if any entry is active. The unplaced-count helpers rerun
 * LayoutValidator on every call.
 */
using App.Text;
using BlockSupport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using NESTINGTOOL.Models;

namespace NESTINGTOOL.Core.Validation
{
    internal static class ExportValidationGate
    {
        internal static void EnsureExportable(IEnumerable<LogicResult> results, string operationLabel)
        {
            // Export logs inactive entries as warnings and skips results that have no blocks.
            Gate(results, operationLabel, true, true);
        }

        internal static void EnsureWritable(IEnumerable<LogicResult> results, string operationLabel)
        {
            // Same skipping as export, but inactive entries are not logged.
            Gate(results, operationLabel, false, true);
        }

        internal static void EnsureWritable(LogicResult result, string operationLabel)
        {
            // Empty results are not skipped here. A lone result with no blocks still fails on a
            // missing validation context, or else goes through LayoutValidator.
            Gate(new List<LogicResult> { result }, operationLabel, false, false);
        }

        internal static bool HasWritableResult(IEnumerable<LogicResult> results)
        {
            // True as soon as one result is non-null, successful and has at least one block; a
            // null sequence gives false.
            return results != null && results.Any(r => r != null && r.Success && r.Blocks != null && r.Blocks.Count > 0);
        }

        internal static string BuildUnplacedConfirmation(IEnumerable<LogicResult> results)
        {
            if (results == null)
            {
                return null;
            }

            var sb = new StringBuilder();
            int total = 0;

            foreach (var result in results)
            {
                // Only successful results with blocks and a validation context are revalidated;
                // all others add nothing to the text.
                if (result == null || !result.Success || result.Blocks == null || result.Blocks.Count == 0 || result.ValidationContext == null)
                {
                    continue;
                }

                var validation = LayoutValidator.Validate(result, result.ValidationContext);
                // Uses the same Id filter and Copies sum as CountUnplaced. For two matching
                // entries with 3 and 2 copies, two lines are appended and total becomes 5.
                foreach (var issue in validation.InactiveItems().Where(i => i.Id == StringTable.GetString809()))
                {
                    sb.AppendLine($"{StringTable.GetString664()}{Label(result)}{StringTable.GetString665()}{issue.Copies()}{StringTable.GetString450()}");
                    total += issue.Copies();
                }
            }

            if (total == 0)
            {
                return null;
            }

            return $"{StringTable.GetString666()}{sb.ToString()}{StringTable.GetString667()}";
        }
        private static void Gate(
            IEnumerable<LogicResult> results,
            string operationLabel,
            bool logWarnings,
            bool skipEmptyResults)
        {
            if (results == null)
            {
                return;
            }

            // Collects every entry from every result, inactive ones included, so the thrown
            // exception carries all of them.
            var issues = new List<BlockEntry>();
            var badLogics = new List<string>();

            foreach (var result in results)
            {
                BlockCollection validation;

                if (result == null)
                {
                    // A null result is never skipped and gets a one-entry collection in place of
                    // validation.
                    validation = Single(new BlockEntry(
                        StringTable.GetString668(),
                        ToggleState.On,
                        StringTable.GetString669(),
                        null,
                        null,
                        null,
                        null,
                        null,
                        1));
                }
                else
                {
                    if (skipEmptyResults && (result.Blocks == null || result.Blocks.Count == 0))
                    {
                        continue;
                    }

                    // Without a context LayoutValidator cannot be called, so a single entry tagged
                    // with the logic code is recorded in its place.
                    if (result.ValidationContext == null)
                    {
                        validation = Single(new BlockEntry(
                            StringTable.GetString670(),
                            ToggleState.On,
                            StringTable.GetString671(),
                            result.LogicCode,
                            null,
                            null,
                            null,
                            null,
                            1));
                    }
                    else if (result.Blocks != null && result.Blocks.Count > 0 && result.Analysis == null)
                    {
                        // Blocks exist but Analysis is null. This is checked only after the
                        // context check, so a result missing both reports only the missing
                        // context.
                        validation = Single(new BlockEntry(
                            StringTable.GetString672(),
                            ToggleState.On,
                            StringTable.GetString673(),
                            result.LogicCode,
                            null,
                            null,
                            null,
                            null,
                            1));
                    }
                    else
                    {
                        validation = LayoutValidator.Validate(result, result.ValidationContext);

                        // Cross-checks the result's own UnplacedCount against the sum the
                        // validator reports. If the result says 2 but validation counts 3, an
                        // extra entry is appended with 3 as its last constructor argument and both
                        // numbers in its message.
                        int aaaUnplaced = CountUnplaced(validation);
                        if (result.UnplacedCount != aaaUnplaced)
                        {
                            var existing = validation.Items();
                            var failsafe = new[]
                            {
                                new BlockEntry(
                                    StringTable.GetString674(),
                                    ToggleState.On,
                                    $"{StringTable.GetString675()}{result.UnplacedCount}{StringTable.GetString676()}{aaaUnplaced}{StringTable.GetString677()}" +
                                        StringTable.GetString678(),
                                    result.LogicCode,
                                    null,
                                    null,
                                    null,
                                    null,
                                    aaaUnplaced)
                            };
                            validation = new BlockCollection(existing.Concat(failsafe));
                        }
                    }
                }

                // Active entries are always logged as errors; inactive ones are logged as warnings
                // only when logWarnings is set.
                foreach (var issue in validation.Items())
                {
                    if (issue.IsActive)
                    {
                        AppLogger.LogError(StringTable.GetString679() + operationLabel + StringTable.GetString680() + issue.Describe());
                    }
                    else if (logWarnings)
                    {
                        AppLogger.LogWarning(StringTable.GetString679() + operationLabel + StringTable.GetString680() + issue.Describe());
                    }
                }

                // Results that share a label are listed once in the exception.
                if (validation.HasActive())
                {
                    var label = Label(result);
                    if (!badLogics.Contains(label))
                    {
                        badLogics.Add(label);
                    }
                }

                issues.AddRange(validation.Items());
            }

            var combined = new BlockCollection(issues);

            // Nothing is thrown when no entry is active, which includes a batch where every result
            // was skipped.
            if (!combined.HasActive())
            {
                return;
            }

            AppLogger.LogError($"{StringTable.GetString679()}{operationLabel}{StringTable.GetString681()}{StringTable.GetString682()}{combined.ActiveCount()}{StringTable.GetString657()}");
            // Thrown only after all results are processed and logged, so the exception names every
            // failing logic, not just the first.
            throw new ExportValidationException(operationLabel, badLogics, combined);
        }

        private static int CountUnplaced(BlockCollection validation)
        {
            if (validation == null)
            {
                return 0;
            }

            return validation.InactiveItems()
                .Where(i => i.Id == StringTable.GetString809())
                .Sum(i => i.Copies());
        }

        /// <summary>
        /// Falls back to the stored UnplacedCount when validation cannot run or there are no
        /// blocks. Otherwise it recomputes the count and ignores the stored value. Unlike
        /// BuildUnplacedConfirmation, it does not check the Success flag.
        /// </summary>
        internal static int ResolveUnplacedCount(LogicResult result)
        {
            if (result == null)
            {
                return 0;
            }

            if (result.ValidationContext == null)
            {
                return result.UnplacedCount;
            }

            if (result.Blocks == null || result.Blocks.Count == 0)
            {
                return result.UnplacedCount;
            }

            var validation = LayoutValidator.Validate(result, result.ValidationContext);
            return CountUnplaced(validation);
        }

        private static BlockCollection Single(BlockEntry issue)
        {
            return new BlockCollection(new[] { issue });
        }

        /// <summary>
        /// Prefers LogicName, then LogicCode, then a fixed table string, which is also used for a
        /// null result.
        /// </summary>
        private static string Label(LogicResult result)
        {
            if (result == null)
            {
                return StringTable.CachedString281();
            }

            if (!string.IsNullOrEmpty(result.LogicName))
            {
                return result.LogicName;
            }

            if (!string.IsNullOrEmpty(result.LogicCode))
            {
                return result.LogicCode;
            }

            return StringTable.CachedString281();
        }
    }
}
