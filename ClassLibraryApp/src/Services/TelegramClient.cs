using System.Net.Http.Json;

namespace ClassLibraryApp.Services;

/// <summary>
/// Telegram Bot API 的 sendMessage
/// </summary>
public class TelegramClient : ITelegramClient
{
    private readonly HttpClient _httpClient;

    public TelegramClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    /// <summary>
    /// 以 Bot Token 發送訊息到 chatId，Telegram 接受時回傳 true
    /// </summary>
    public async Task<bool> SendMessageAsync(string message, string token, string chatId)
    {
        try
        {
            using var response = await _httpClient.PostAsJsonAsync(
                $"/bot{token}/sendMessage",
                new Dictionary<string, string> { ["chat_id"] = chatId, ["text"] = message });
            return response.IsSuccessStatusCode;
        }
        catch (HttpRequestException)
        {
            return false;
        }
    }
}
