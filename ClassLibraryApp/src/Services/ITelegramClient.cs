/*
 * Sends a Telegram message using a token and chat ID supplied per call.
 */
namespace ClassLibraryApp.Services;

public interface ITelegramClient
{
    Task<bool> SendMessageAsync(string message, string token, string chatId);
}
