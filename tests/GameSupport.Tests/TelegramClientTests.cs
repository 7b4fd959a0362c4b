using ClassLibraryApp.Services;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;

namespace GameSupport.Tests;

/// <summary>
/// 設定頁的 Telegram 測試訊息：TelegramClient 對替身 Bot API
/// </summary>
public class TelegramClientTests(WebApplicationFactory<Program> factory) : IClassFixture<WebApplicationFactory<Program>>
{
    [Fact]
    public async Task SendMessage_TrueWhenAccepted_FalseForRefusedToken()
    {
        ITelegramClient client = new TelegramClient(factory.CreateClient());

        Assert.True(await client.SendMessageAsync("這是測試訊息", "123456789:AAHdqTcvCH1vGWJxfSeofSAs0K5PALDsaw", "42"));
        Assert.False(await client.SendMessageAsync("這是測試訊息", "not-a-token", "42"));

        Assert.Equal(("42", "這是測試訊息"), factory.Services.GetRequiredService<ApiStore>().TelegramMessages.Single());
    }
}
