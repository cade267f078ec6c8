using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace NESTINGTOOL.Licensing;

internal static partial class HardwareId
{
    /// <summary>
    /// The SMBIOS UUID through WMI, or null where it can't be read (as on Linux), so the ID falls
    /// back to a MAC address.
    /// </summary>
    private static string GetSmBiosUuid()
    {
        if (!OperatingSystem.IsWindows()) return null;
        try
        {
            using var searcher = new ManagementObjectSearcher("SELECT UUID FROM Win32_ComputerSystemProduct");
            foreach (ManagementBaseObject product in searcher.Get())
            {
                string uuid = product["UUID"]?.ToString()?.Trim();
                if (!string.IsNullOrEmpty(uuid)) return uuid;
            }
        }
        catch (Exception)
        {
            // WMI missing or refused: no UUID.
        }
        return null;
    }
}
