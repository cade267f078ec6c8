using System.Globalization;
using System.Text;
using App.Text;

namespace BlockSupport
{
    /// <summary>
    /// Immutable block entry.
    /// </summary>
    internal sealed class BlockEntry
    {
        /// <summary>
        /// Fields are readonly; changed copies are made through WithProcess rather than by
        /// mutation.
        /// </summary>
        private readonly string id;
        private readonly ToggleState kind;
        private readonly string code;
        private readonly string process;
        private readonly string material;
        private readonly int? repeat;
        private readonly int? quantity;
        private readonly string note;
        private readonly int copies;

        /// <summary>
        /// Entry identifier
        /// </summary>
        public string Id => id;

        /// <summary>
        /// Entry kind
        /// </summary>
        public ToggleState Kind => kind;

        /// <summary>
        /// Entry code
        /// </summary>
        public string Code => code;

        /// <summary>
        /// Process (may be empty)
        /// </summary>
        public string Process => process;

        /// <summary>
        /// Material description (may be empty)
        /// </summary>
        public string Material => material;

        /// <summary>
        /// Repeat value, null = not provided
        /// </summary>
        public int? Repeat => repeat;

        /// <summary>
        /// Quantity, null = not provided
        /// </summary>
        public int? Quantity => quantity;

        /// <summary>
        /// Additional note (may be empty)
        /// </summary>
        public string Note => note;

        /// <summary>
        /// Number of copies (default is 1)
        /// </summary>
        public int Copies() => copies;

        /// <summary>
        /// No argument is checked; id and code may be null, and copies is stored even if zero or
        /// negative.
        /// </summary>
        public BlockEntry(string id, ToggleState kind, string code, string process = null, string material = null, int? repeat = null, int? quantity = null, string note = null, int copies = 1)
        {
            this.id = id;
            this.kind = kind;
            this.code = code;
            this.process = process;
            this.material = material;
            this.repeat = repeat;
            this.quantity = quantity;
            this.note = note;
            this.copies = copies;
        }

        /// <summary>
        /// Whether this entry is active
        /// </summary>
        public bool IsActive => this.Kind == ToggleState.On;

        /// <summary>
        /// Create a copy with a different process (returns this entry when the process is unchanged)
        /// </summary>
        public BlockEntry WithProcess(string process)
        {
            // Ordinal string equality; returning the same instance lets callers detect no change
            // by reference.
            if (this.Process == process) return this;
            return new BlockEntry(
                this.Id,
                this.Kind,
                this.Code,
                process,
                this.Material,
                this.Repeat,
                this.Quantity,
                this.Note,
                this.Copies()
            );
        }

        /// <summary>
        /// Returns the details placed in the parenthesis column.
        /// </summary>
        public string BuildDetails()
        {
            var builder = new StringBuilder();

            // Puts the separator only between fields, never before the first one.
            void AppendField(string text)
            {
                if (builder.Length > 0) builder.Append(StringTable.CachedString321());
                builder.Append(text);
            }

            // Null and empty text fields are both omitted; Repeat and Quantity appear whenever
            // they have a value, including zero.
            if (!string.IsNullOrEmpty(this.Process))
                AppendField(StringTable.GetString446() + this.Process);
            if (!string.IsNullOrEmpty(this.Material))
                AppendField(this.Material);
            if (this.Repeat.HasValue)
                AppendField(StringTable.GetString821() + this.Repeat.Value.ToString(CultureInfo.InvariantCulture));
            if (this.Quantity.HasValue)
                AppendField(StringTable.CachedString197() + this.Quantity.Value.ToString(CultureInfo.InvariantCulture));
            if (!string.IsNullOrEmpty(this.Note))
                AppendField(this.Note);

            // No fields gives the fallback text with no wrapping; otherwise the joined fields are
            // wrapped in opening and closing strings.
            return builder.Length == 0 ? StringTable.CachedString123() : $"{StringTable.GetString679()}{builder?.ToString()}{StringTable.CachedString122()}";
        }

        /// <summary>
        /// Returns a one-line description of the entry.
        /// </summary>
        public string Describe()
        {
            var details = this.BuildDetails();
            string prefix = this.Kind == ToggleState.On ? StringTable.GetString823() : StringTable.GetString822();
            // When details are empty the separator before them is dropped, so the line has no
            // empty gap.
            return details.Length == 0
                ? $"{prefix}{StringTable.CachedString218()}{this.Id}{StringTable.GetString824()}{this.Code}"
                : $"{prefix}{StringTable.CachedString218()}{this.Id}{StringTable.CachedString218()}{details}{StringTable.GetString824()}{this.Code}";
        }

        /// <summary>
        /// Returns a debug string (same format as business logic).
        /// </summary>
        public override string ToString()
        {
            return this.Describe();
        }
    }
}
