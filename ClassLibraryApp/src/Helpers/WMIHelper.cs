/*
 * Queries WMI on Windows for the total installed physical memory.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Management;
using System.Threading.Channels;

namespace ClassLibraryApp.Helpers;

public class WMIHelper
{
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    public static double GetTotalRAM()
    {
        double totalBytes = 0;
        using var searcher = new ManagementObjectSearcher("SELECT Capacity FROM Win32_PhysicalMemory");
        using var results = searcher.Get();

        // Sums each module's Capacity in bytes, then converts to GiB. For example, two
        // 8589934592-byte modules give 17179869184 bytes, which returns 16.
        foreach (ManagementObject ram in results)
        {
            using (ram)
                totalBytes += Convert.ToDouble(ram["Capacity"]);
        }
        return totalBytes / (1024.0 * 1024 * 1024);
    }
}
