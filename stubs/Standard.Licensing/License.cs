// Stand-in for the Standard.Licensing package, which no registry here serves: only the members
// NestingTool's LicenseValidator calls, written from those calls. A licence is a UTF-8 text of
// "Name: value" lines (Customer, Expiration as yyyy-MM-dd, "Attribute <name>") ending in a
// "Signature: <base64>" line, an ECDSA P-256/SHA-256 signature over every byte before that line.
using System.Globalization;
using Standard.Licensing.Validation;

namespace Standard.Licensing
{
    public sealed class License
    {
        private const string SignaturePrefix = "Signature:";
        private const string AttributePrefix = "Attribute ";

        private License(string signedText, byte[] signature, Customer customer, DateTime expiration,
            LicenseAttributes attributes)
        {
            SignedText = signedText;
            SignatureBytes = signature;
            Customer = customer;
            Expiration = expiration;
            AdditionalAttributes = attributes;
        }

        public Customer Customer { get; }

        /// <summary>
        /// DateTime.MaxValue when the licence names no expiry.
        /// </summary>
        public DateTime Expiration { get; }

        public LicenseAttributes AdditionalAttributes { get; }

        internal string SignedText { get; }

        /// <summary>
        /// Null when the licence carries no signature line.
        /// </summary>
        internal byte[] SignatureBytes { get; }

        /// <summary>
        /// Reads a licence text; a line that is not "Name: value" or a field that can't be read
        /// throws FormatException. The signature is only checked by Validate().Signature(key).
        /// </summary>
        public static License Load(string text)
        {
            ArgumentNullException.ThrowIfNull(text);
            int lineStart = text.IndexOf("\n" + SignaturePrefix, StringComparison.Ordinal);
            int signatureAt = text.StartsWith(SignaturePrefix, StringComparison.Ordinal) ? 0
                : lineStart >= 0 ? lineStart + 1 : -1;
            string signedText = signatureAt >= 0 ? text.Substring(0, signatureAt) : text;
            byte[] signature = signatureAt >= 0
                ? Convert.FromBase64String(text.Substring(signatureAt + SignaturePrefix.Length).Trim())
                : null;

            Customer customer = null;
            DateTime expiration = DateTime.MaxValue;
            var attributes = new Dictionary<string, string>(StringComparer.Ordinal);
            foreach (string rawLine in signedText.Split('\n'))
            {
                string line = rawLine.TrimEnd('\r');
                if (line.Length == 0) continue;
                int colon = line.IndexOf(':');
                if (colon <= 0) throw new FormatException("Licence line without a name: " + line);
                string name = line.Substring(0, colon).Trim();
                string value = line.Substring(colon + 1).Trim();
                if (name == "Customer")
                    customer = new Customer { Name = value };
                else if (name == "Expiration")
                    expiration = DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                else if (name.StartsWith(AttributePrefix, StringComparison.Ordinal))
                    attributes[name.Substring(AttributePrefix.Length).Trim()] = value;
                else
                    throw new FormatException("Unknown licence field: " + name);
            }

            return new License(signedText, signature, customer, expiration, new LicenseAttributes(attributes));
        }

        public LicenseValidation Validate() => new LicenseValidation(this);
    }

    public sealed class Customer
    {
        public string Name { get; set; }
    }

    public sealed class LicenseAttributes
    {
        private readonly IReadOnlyDictionary<string, string> _values;

        internal LicenseAttributes(IReadOnlyDictionary<string, string> values) => _values = values;

        /// <summary>
        /// The attribute's value, or null when the licence does not carry it.
        /// </summary>
        public string Get(string name) => name != null && _values.TryGetValue(name, out string value) ? value : null;
    }
}
