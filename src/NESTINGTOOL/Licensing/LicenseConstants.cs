/*
 * Holds fixed licensing values: a key string, two plan names, an attribute name, and a set of mode
 * names. The set compares case-insensitively, so a mode matches its entry whatever its letter
 * case.
 */
using System;
using System.Collections.Generic;
using App.Text;

namespace NESTINGTOOL.Licensing
{
    internal static class LicenseConstants
    {
        internal const string PublicKey = "MFkwEwYHKoZIzj0CAQYIKoZIzj0DAQcDQgAE+brLUJ9SP5YG+LbGiIv6MkTOwGFYuvZPuio9/8zdHDz/8eES0ccEMQJXJhfNGmGhZbLFUUrIs3yUghvisLon0A==";
        internal const string StandardPlan = "STANDARD";
        internal const string ProPlan = "PRO";
        internal const string HardwareIdAttr = "HardwareId";

        /// <summary>
        /// Collection-initializer adds ignore duplicates, so the set can hold fewer than ten
        /// entries if two table strings are equal.
        /// </summary>
        internal static readonly HashSet<string> HighPrecisionBlockedModes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            StringTable.CachedString128(),
            StringTable.CachedString3(),
            StringTable.CachedString129(),
            StringTable.CachedString130(),
            StringTable.CachedString131(),
            StringTable.CachedString132(),
            StringTable.CachedString133(),
            StringTable.CachedString134(),
            StringTable.CachedString135(),
            StringTable.CachedString136()
        };
    }
}
