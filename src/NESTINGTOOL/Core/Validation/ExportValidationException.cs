/*
 * Carries the outcome of a failed export check: an operation label, the labels of the logics
 * involved, and the validation entries. The base message is built once from these at construction.
 * BuildUserMessage assembles a longer multi-line text for display, and EnumerateLogLines yields
 * one described line per entry. Null arguments are replaced with an empty list or
 * BlockCollection.Empty, so the instance members never need null checks.
 */
using App.Text;
using BlockSupport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NESTINGTOOL.Core.Validation
{
    internal sealed class ExportValidationException : Exception
    {
        public string Operation { get; }
        public IReadOnlyList<string> AffectedLogics { get; }
        public BlockCollection Validation { get; }

        public ExportValidationException(
            string operation,
            IReadOnlyList<string> affectedLogics,
            BlockCollection validation)
            : base(BuildShortMessage(operation, affectedLogics, validation))
        {
            Operation = operation;
            AffectedLogics = affectedLogics ?? new List<string>();
            Validation = validation ?? BlockCollection.Empty;
        }

        /// <summary>
        /// Static because it runs inside the base constructor call, before the properties are
        /// assigned, so it has to check the raw arguments for null itself.
        /// </summary>
        private static string BuildShortMessage(
            string operation,
            IReadOnlyList<string> affectedLogics,
            BlockCollection validation)
        {
            var logics = affectedLogics != null && affectedLogics.Count > 0
                ? string.Join(StringTable.CachedString54(), affectedLogics)
                : StringTable.CachedString99();

            // A null collection yields a count of zero rather than an exception.
            var count = validation?.ActiveCount() ?? 0;

            return $"{StringTable.GetString653()}{StringTable.GetString654()}{operation}{StringTable.GetString655()}{logics}{StringTable.GetString656()}{count}{StringTable.GetString657()}";
        }

        public string BuildUserMessage(int maxItems = 5)
        {
            var sb = new StringBuilder();
            sb.AppendLine(StringTable.GetString658());
            sb.AppendLine(StringTable.GetString659());
            sb.AppendLine();
            sb.AppendLine(StringTable.GetString660() + (AffectedLogics.Count > 0 ? string.Join(StringTable.CachedString54(), AffectedLogics) : StringTable.CachedString99()));
            sb.AppendLine(StringTable.GetString661() + Validation.ActiveCount() + StringTable.GetString628());
            sb.AppendLine();

            // The summary section, heading and trailing blank line included, is left out entirely
            // when Summarize returns null or an empty string.
            var compact = Validation.Summarize(maxItems);
            if (!string.IsNullOrEmpty(compact))
            {
                sb.AppendLine(StringTable.GetString662());
                sb.AppendLine(compact);
                sb.AppendLine();
            }

            sb.Append(StringTable.GetString663());
            return sb.ToString();
        }

        public IEnumerable<string> EnumerateLogLines()
        {
            return Validation.Items().Select(c => c.Describe());
        }
    }
}
