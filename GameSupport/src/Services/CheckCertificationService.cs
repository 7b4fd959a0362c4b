/*
 * Decides whether this machine may run the given game build. It reads the system UUID and
 * processor ID through WMI and requires a network connection. It then asks the certification API
 * for a record keyed by game, UUID and CPU ID and stores it in Appsession. For test versions it
 * also compares the deadline with the server's time. Results come back as a success flag plus an
 * optional user message.
 */
using GameSupport.Models;
using ClassLibraryShared.Interfaces;
using ClassLibraryShared.Models;
using Refit;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;

namespace GameSupport.Services;

public class CheckCertificationService
{
    private readonly ICertificationApi _api;

    public CheckCertificationService(ICertificationApi api)
    {
        _api = api;
    }

    /// <summary>
    /// 開始檢查伺服器
    /// </summary>
    public async Task<(bool result, string? message)> CheckCertificationAsync(Game game)
    {
        //先獲取必要資料
        Console.WriteLine("GetUUID。");
        // Hardware identifiers are gathered before any network call. An empty or whitespace UUID
        // or CPU ID ends the check with false.
        var uuid = GetUUID();
        if (string.IsNullOrWhiteSpace(uuid))
        {
            return (false, "無法取得UUID");
        }
        var cpuId = GetCPUID();
        if (string.IsNullOrWhiteSpace(cpuId))
        {
            return (false, "無法取得cpuId");
        }

        //顯示網路是否可用
        Console.WriteLine("GetIsNetworkAvailable");
        // This only checks that some network interface is up; the server may still be unreachable.
        if (!NetworkInterface.GetIsNetworkAvailable())
        {
            return (false, "請先連上網路");
        }

        //獲取是否過期
        try
        {
            Console.WriteLine("GetAsync1 (Refit)。");
            var certification = await _api.GetCertificationAsync(game.ToString(), uuid, cpuId);
            if (certification is null)
            {
                return (false, "獲取軟體id失敗，請Line: support_contact");
            }

            //建立相關
            Appsession.Certification = certification;

            //查看是否為測試版
            if (Appsession.Certification.IsTestVersion)
            {
                //獲取真正時間
                try
                {
                    // The record is already stored in Appsession here, so it stays set even when
                    // this branch returns false.
                    Console.WriteLine("GetAsync2 (Refit)。");
                    var dateTimeOffsetString = await _api.GetTimeAsync();
                    // The deadline is compared with the server's time rather than the local clock.
                    // A time string that cannot be parsed fails the check.
                    if (DateTimeOffset.TryParse(dateTimeOffsetString, out DateTimeOffset relatimeDateTimeOffset))
                    {
                        // An expired test version returns false. A test version still in date
                        // returns true with a message showing the deadline and the certification
                        // ID.
                        if (Appsession.Certification.Deadline < relatimeDateTimeOffset)
                        {
                            return (false, $"此為測試版，程式已經過期，延長時間或購買請Line: support_contact，並給ID: {Appsession.Certification.Id}");
                        }
                        else
                        {
                            return (true, $"此為測試版，{Appsession.Certification.Deadline}到期，延長時間或購買請Line: support_contact，並給ID: {Appsession.Certification.Id}，如已購買請聯繫解鎖");
                        }
                    }
                    else
                    {
                        return (false, $"時間格式不正確，請Line: support_contact");
                    }
                }
                catch (Exception)
                {
                    // Any failure fetching the time fails the whole check.
                    return (false, "伺服器錯誤(Time)，請Line: support_contact");
                }
            }

            // A non-test certification succeeds with no message, and its deadline is not checked.
            return (true, null);
        }
        catch (ApiException apiEx)
        {
            // HTTP 錯誤，比如 404、500
            if (apiEx.StatusCode == HttpStatusCode.NotFound)
                return (false, "獲取軟體id失敗(404)，請Line: support_contact");

            // Only a 404 fails here. Any other HTTP status, such as 500, returns true with the
            // status in the message, and so does any other exception below.
            return (true, $"連接伺服器錯誤: {apiEx.StatusCode}，請Line: support_contact");
        }
        catch (Exception ex)
        {
            return (true, $"連接伺服器錯誤: {ex.Message}，請Line: support_contact");
        }

    }

    /// <summary>
    /// uuid
    /// </summary>
    /// <returns></returns>
    private static string GetUUID()
    {
        // Each returned row overwrites this, so the last row's UUID wins. With no rows null is
        // returned, which the caller rejects.
        string sUUID = null!;

        using var searcher = new ManagementObjectSearcher("select * from Win32_ComputerSystemProduct");

        foreach (ManagementObject mObject in searcher.Get())
        {
            sUUID = mObject["UUID"].ToString();
        }
        return sUUID;
    }

    /// <summary>
    /// CPUID
    /// </summary>
    /// <returns></returns>
    public static string GetCPUID()
    {
        string cpuId = null!;

        using var searcher = new ManagementObjectSearcher("select ProcessorId from Win32_Processor");

        // Only the first processor's ID is taken. A missing property gives null, which the caller
        // rejects.
        foreach (ManagementObject mObject in searcher.Get().Cast<ManagementObject>())
        {
            cpuId = mObject["ProcessorId"]?.ToString()!;
            break;
        }

        return cpuId;
    }
}
