using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using App.Text;

namespace BlockSupport
{
    /// <summary>
    /// Immutable collection of block entries.
    /// </summary>
    internal sealed class BlockCollection
    {
        /// <summary>
        /// Entries are filtered and copied once at construction, so later changes to the source
        /// sequence are not seen here; the active and inactive views are recomputed from this list
        /// on every access.
        /// </summary>
        private readonly List<BlockEntry> items;

        /// <summary>
        /// Creates a collection from the given entries, skipping null ones.
        /// </summary>
        /// <param name="entries">Entries to hold</param>
        public BlockCollection(IEnumerable<BlockEntry> entries)
        {
            // A null source yields an empty collection, and null elements are dropped, so every
            // member can read entry.IsActive without a null check.
            items = entries == null ? new List<BlockEntry>() :
                (entries.Where(entry => entry != null)).ToList();
        }

        /// <summary>
        /// Read-only access to all entries.
        /// </summary>
        public IReadOnlyList<BlockEntry> Items() => items;

        /// <summary>
        /// Returns the active entries.
        /// </summary>
        public IEnumerable<BlockEntry> ActiveItems =>
            items.Where(entry => entry.IsActive);

        /// <summary>
        /// Returns the inactive entries.
        /// </summary>
        public IEnumerable<BlockEntry> InactiveItems() =>
            items.Where(entry => !entry.IsActive);

        /// <summary>
        /// Returns the number of active entries.
        /// </summary>
        public int ActiveCount() =>
            items.Count(entry => entry.IsActive);

        /// <summary>
        /// Returns the number of inactive entries.
        /// </summary>
        public int InactiveCount() =>
            items.Count(entry => !entry.IsActive);

        /// <summary>
        /// Whether there is an active entry.
        /// </summary>
        public bool HasActive() =>
            items.Any(entry => entry.IsActive);

        /// <summary>
        /// Whether there is an inactive entry.
        /// </summary>
        public bool HasInactive =>
            items.Any(entry => !entry.IsActive);

        /// <summary>
        /// Does not contain any active entry.
        /// </summary>
        public bool HasNoActive => !HasActive();

        /// <summary>
        /// Empty result (singleton) to avoid null references.
        /// </summary>
        public static readonly BlockCollection Empty = new BlockCollection(new List<BlockEntry>());

        /// <summary>
        /// Merges multiple collections into one.
        /// </summary>
        /// <param name="collections">Collections to merge</param>
        /// <returns>Merged collection</returns>
        public static BlockCollection Merge(IEnumerable<BlockCollection> collections)
        {
            // Null collections, and a null entry within the sequence, are skipped; entries keep
            // their order and duplicates are kept, so merging a collection with itself doubles its
            // entries.
            var merged = new List<BlockEntry>();
            if (collections != null)
                foreach (var collection in collections)
                    if (collection != null) merged.AddRange(collection.items);
            return new BlockCollection(merged);
        }

        /// <summary>
        /// Returns a brief description of the active entries.
        /// </summary>
        /// <param name="maxItems">At most display how many items of information</param>
        /// <returns>Formatted string</returns>
        public string Summarize(int maxItems = 5)
        {
            // Materialised once so the count used for the remainder matches the entries actually
            // walked.
            var active = ActiveItems.ToList();
            // With no active entry the same fallback text is returned as for an empty detail
            // string, not an empty summary line.
            if (active.Count == 0) return StringTable.CachedString123();

            var builder = new StringBuilder();
            int shown = 0;
            foreach (var entry in active)
            {
                // A maxItems of zero or below shows no entry and reports every active entry in the
                // remainder line.
                if (shown >= maxItems) break;
                var details = entry.BuildDetails();
                builder.Append(StringTable.GetString664()).Append(entry.Id).Append(' ');
                // Details are only appended when non-empty, so entries without fields do not get a
                // doubled space.
                if (details.Length > 0) builder.Append(details).Append(' ');
                builder.Append(entry.Code).Append('\n');
                shown++;
            }
            // Example: 8 active entries with maxItems 5 show five lines and a remainder of 3.
            int remaining = active.Count - shown;
            if (remaining > 0)
                builder.Append($"{StringTable.CachedString340()}{remaining}{StringTable.GetString819()}");

            // Only trailing newlines are trimmed; when a remainder line is appended it ends the
            // text as written.
            return builder.ToString().TrimEnd('\n');
        }
    }
}
