namespace ClassLibraryApp.Services;

public interface ITelegramClient
{
    Task<bool> SendMessageAsync(string message, string cancellationToken, string chatId);
}
