// Stand-in for the Standard.Licensing package (see License.cs): the validation chain that
// LicenseValidator calls.
using System.Security.Cryptography;
using System.Text;

namespace Standard.Licensing.Validation
{
    public sealed class ValidationFailure
    {
        public string Message { get; init; }
    }

    public sealed class LicenseValidation
    {
        private readonly License _license;
        private readonly List<ValidationFailure> _failures = new List<ValidationFailure>();

        internal LicenseValidation(License license) => _license = license;

        /// <summary>
        /// Verifies the licence's ECDSA signature against a base64 X.509 SubjectPublicKeyInfo key.
        /// A missing or wrong signature, or a key that can't be read, is a failure.
        /// </summary>
        public LicenseValidation Signature(string publicKey)
        {
            if (_license.SignatureBytes == null)
            {
                _failures.Add(new ValidationFailure { Message = "The licence is not signed." });
                return this;
            }

            try
            {
                using ECDsa key = ECDsa.Create();
                key.ImportSubjectPublicKeyInfo(Convert.FromBase64String(publicKey), out _);
                if (!key.VerifyData(Encoding.UTF8.GetBytes(_license.SignedText), _license.SignatureBytes, HashAlgorithmName.SHA256))
                    _failures.Add(new ValidationFailure { Message = "The licence signature does not match." });
            }
            catch (Exception ex) when (ex is FormatException or CryptographicException or ArgumentException)
            {
                _failures.Add(new ValidationFailure { Message = "The licence signature can't be checked: " + ex.Message });
            }

            return this;
        }

        /// <summary>
        /// The failures found by the checks run so far; empty when the licence passed them.
        /// </summary>
        public IEnumerable<ValidationFailure> AssertValidLicense() => _failures;
    }
}
