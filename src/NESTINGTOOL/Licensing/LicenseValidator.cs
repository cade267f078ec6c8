/*
 * Decides, for a requested mode, whether the program may run and with which plan. Without a
 * license file next to the executable, the trial guard decides, and trials may not use
 * high-precision modes. With a file, it is parsed, its signature checked, its optional hardware
 * binding compared with HardwareId.Get, its expiry date tested and its plan normalized. Every
 * rejection goes through Fail, so failed results carry only a message.
 */
using System;
using System.IO;
using System.Linq;
using App.Text;
using Standard.Licensing;
using Standard.Licensing.Validation;

namespace NESTINGTOOL.Licensing
{
    internal static class LicenseValidator
    {
        private const string LicenseFileName = "license.lic";
        /// <summary>
        /// Days before expiry at or below which a license is flagged as expiring soon.
        /// </summary>
        private const int ExpiringSoonDays = 30;

        internal static LicenseInfo Validate(string mode)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringTable.CachedString137());

            if (!File.Exists(path))
            {
                // A missing license file means trial mode, so the trial state is checked before
                // the mode.
                TrialResult trial = BlockSupport.TrialGuard.Check();
                if (trial.Status != TrialStatus.Active)
                {
                    switch (trial.Status)
                    {
                        case TrialStatus.Expired:
                            return Fail(StringTable.CachedString138());
                        case TrialStatus.ClockRollback:
                            return Fail(StringTable.CachedString139());
                        default:
                            // Any non-active status other than these two gets a generic trial
                            // message.
                            return Fail(StringTable.CachedString140());
                    }
                }

                // Even an active trial is refused for high-precision modes.
                if (NESTINGTOOL.Core.LogicExecutor.IsHighPrecisionMode(mode))
                    return Fail(StringTable.CachedString141() + mode + StringTable.CachedString142());

                return new LicenseInfo
                {
                    IsValid = true,
                    Plan = StringTable.CachedString143(),
                    CustomerName = StringTable.CachedString144(),
                    Message = $"{StringTable.CachedString145()}{trial.DaysLeft}{StringTable.CachedString146()}",
                    IsTrial = true,
                    TrialDaysLeft = trial.DaysLeft,
                    IsHighPrecisionEnabled = false,
                    IsOutputWatermarked = false
                };
            }

            License license;
            try
            {
                // Read and parse errors are both caught, so an unreadable or malformed file gives
                // a single failure message.
                license = License.Load(File.ReadAllText(path));
            }
            catch (Exception)
            {
                return Fail(StringTable.CachedString147());
            }

            // ToList forces the lazy validation chain to run; any single failure rejects the
            // license.
            var failures = license.Validate()
                .Signature(StringTable.CachedString148())
                .AssertValidLicense()
                .ToList();
            if (failures.Count > 0)
                return Fail(StringTable.CachedString149());

            string boundId = license.AdditionalAttributes?.Get(StringTable.CachedString150());
            // Hardware binding is enforced only when the attribute is present and not blank; the
            // comparison ignores case, so hex ids in either case match.
            if (!string.IsNullOrWhiteSpace(boundId))
            {
                string currentId = HardwareId.Get();
                if (!string.Equals(boundId, currentId, StringComparison.OrdinalIgnoreCase))
                    return Fail(StringTable.CachedString151());
            }

            DateTime? expiresAt = null;
            bool expiringSoon = false;
            // MaxValue and the default date both mean no expiry, leaving ExpiresAt null and
            // IsExpiringSoon false.
            if (license.Expiration != DateTime.MaxValue && license.Expiration != default(DateTime))
            {
                expiresAt = license.Expiration.Date;
                // Only the date parts are compared, so the license still passes on its expiry day
                // and fails from the next day on.
                if (DateTime.Today > expiresAt.Value)
                {
                    return Fail(StringTable.CachedString152()
                        + expiresAt.Value.ToString(StringTable.CachedString23())
                        + StringTable.CachedString24()
                        + StringTable.CachedString153());
                }
                // Example: expiry 20 days away gives 20 <= 30, so true; 31 days away gives false.
                expiringSoon = (expiresAt.Value - DateTime.Today).Days <= ExpiringSoonDays;
            }

            string plan = StringTable.CachedString154();
            string planAttr = license.AdditionalAttributes?.Get(StringTable.CachedString155());
            if (!string.IsNullOrWhiteSpace(planAttr))
            {
                // Uppercasing lets the attribute match the remap targets in any case; a value
                // matching neither remap passes through unchanged.
                plan = planAttr.ToUpperInvariant();
                if (plan == StringTable.CachedString156())
                    plan = StringTable.CachedString157();
                if (plan == StringTable.CachedString158())
                    plan = StringTable.CachedString154();
            }

            // Only the plan equal to the default value is refused for high-precision modes; other
            // plans get past this check.
            if (plan == StringTable.CachedString154() && NESTINGTOOL.Core.LogicExecutor.IsHighPrecisionMode(mode))
                return Fail(StringTable.CachedString159());

            // High precision is enabled only for the plan equal to CachedString157; any other plan
            // value leaves it off.
            bool highPrecision = plan == StringTable.CachedString157();
            return new LicenseInfo
            {
                IsValid = true,
                Message = StringTable.CachedString160(),
                CustomerName = license.Customer?.Name ?? StringTable.CachedString161(),
                Plan = plan,
                ExpiresAt = expiresAt,
                IsExpiringSoon = expiringSoon,
                IsHighPrecisionEnabled = highPrecision,
                IsOutputWatermarked = false
            };
        }

        private static LicenseInfo Fail(string message)
        {
            // All other fields keep their defaults, so callers should read only IsValid and
            // Message on failure.
            return new LicenseInfo { IsValid = false, Message = message };
        }
    }
}
