/*
 * Produces a short hex identifier for the machine, computed once per process and then reused.
 * GenerateId takes the first non-null of GetSmBiosUuid's result, a chosen MAC address, or a string
 * prefix joined to the machine name, and hashes it with SHA-256. GetStableMacAddress filters and
 * orders the network adapters so the same adapter tends to be picked on every run. It returns null
 * on any error so the next fallback is used.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using App.Text;

namespace NESTINGTOOL.Licensing
{
    internal static partial class HardwareId
    {
        /// <summary>
        /// Lazy's default thread-safe mode runs GenerateId at most once, even when the first calls
        /// race, so every Get in a process returns the same string.
        /// </summary>
        private static readonly Lazy<string> _cached = new Lazy<string>(GenerateId);

        internal static string Get()
        {
            return _cached.Value;
        }

        private static string GenerateId()
        {
            // Each source falls through only on null; the machine-name fallback is never null, so
            // the hash always gets input.
            string source = GetSmBiosUuid() ?? GetStableMacAddress() ?? StringTable.CachedString125() + Environment.MachineName;
            using (SHA256 sha = SHA256.Create())
            {
                // The 32-byte digest becomes 64 uppercase hex characters, and only the first 16
                // are kept, i.e. the first 8 bytes of the hash.
                return Convert.ToHexString(sha.ComputeHash(Encoding.UTF8.GetBytes(source))).Substring(0, 16);
            }
        }

        private static string GetStableMacAddress()
        {
            try
            {
                // Sorting on a bool descending puts true first, so Ethernet adapters come before
                // Wi-Fi, then everything else, and ties are broken by MAC text so the pick doesn't
                // depend on enumeration order; FirstOrDefault gives null when nothing passes the
                // filters.
                return NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback
                             && n.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                    .Where(n => !n.Description.Contains(StringTable.GetString938(), StringComparison.OrdinalIgnoreCase)
                             && !n.Description.Contains(StringTable.GetString939(), StringComparison.OrdinalIgnoreCase)
                             && !n.Description.Contains(StringTable.GetString940(), StringComparison.OrdinalIgnoreCase)
                             && !n.Description.Contains(StringTable.GetString941(), StringComparison.OrdinalIgnoreCase)
                             && !n.Description.Contains(StringTable.GetString942(), StringComparison.OrdinalIgnoreCase)
                             && !n.Description.Contains(StringTable.GetString943(), StringComparison.OrdinalIgnoreCase))
                    .Select(n => new { Type = n.NetworkInterfaceType, Mac = n.GetPhysicalAddress().ToString() })
                    .Where(x => !string.IsNullOrWhiteSpace(x.Mac) && x.Mac != StringTable.GetString944())
                    .OrderByDescending(x => x.Type == NetworkInterfaceType.Ethernet)
                    .ThenByDescending(x => x.Type == NetworkInterfaceType.Wireless80211)
                    .ThenBy(x => x.Mac)
                    .Select(x => x.Mac)
                    .FirstOrDefault();
            }
            catch
            {
                // Any failure while enumerating adapters yields null, which sends GenerateId to
                // its machine-name fallback.
                return null;
            }
        }
    }
}
