using System.Text;
using ClassLibraryApp;
using ClassLibraryApp.Extensions;
using ClassLibraryShared.Interfaces;
using ClassLibraryShared.Models;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Http;
using Refit;

namespace GameSupport.Tests;

/// <summary>
/// ITaskAssignmentApi（由 AddTaskAssignmentApi 註冊）對替身伺服器
/// </summary>
public class TaskAssignmentApiTests(WebApplicationFactory<Program> factory) : IClassFixture<WebApplicationFactory<Program>>
{
    private ServiceProvider CreateServices(string baseUrl = "http://localhost/", string apiKey = "")
    {
        var services = new ServiceCollection();
        services.Configure<AppSettings>(s => (s.BaseUrl, s.ApiKey) = (baseUrl, apiKey));
        services.AddTaskAssignmentApi();
        services.ConfigureAll<HttpClientFactoryOptions>(o =>
            o.HttpMessageHandlerBuilderActions.Add(b => b.PrimaryHandler = factory.Server.CreateHandler()));
        return services.BuildServiceProvider();
    }

    private ITaskAssignmentApi CreateApi(string baseUrl = "http://localhost/") =>
        CreateServices(baseUrl).GetRequiredService<ITaskAssignmentApi>();

    private ApiStore Store => factory.Services.GetRequiredService<ApiStore>();

    [Fact]
    public async Task UserQueues_KeepOrder_Suspend_AndDeleteAll()
    {
        var api = CreateApi();
        const string game = nameof(Game.Ghost);

        await api.PostEnqueueAsync(game, new UserQueueDto { Id = 1, Account = "a1" });
        await api.PostBatchAsync(game, [new UserQueueDto { Id = 2 }, new UserQueueDto { Id = 3 }]);
        await api.PostPriorityAsync(game, [new UserQueueDto { Id = 4 }, new UserQueueDto { Id = 5 }]);

        Assert.Equal(UserServiceStatus.Success, (await api.GetStatusAsync(game)).Data);
        var first = await api.GetUserAsync(game);
        Assert.True(first.Success);
        Assert.Equal(4, first.Data.Id);

        await api.PutSuspendAsync(game);
        Assert.Equal(UserServiceStatus.IsSuspend, (await api.GetStatusAsync(game)).Data);
        Assert.Null((await api.GetUserAsync(game)).Data);

        await api.PutUnSuspendAsync(game);
        Assert.Equal(5, (await api.GetUserAsync(game)).Data.Id);
        Assert.Equal(1, (await api.GetUserAsync(game)).Data.Id);

        await api.DeleteAllAsync(game);
        Assert.Equal(UserServiceStatus.UserNull, (await api.GetStatusAsync(game)).Data);
        Assert.False((await api.GetUserAsync(game)).Success);
    }

    [Fact]
    public async Task Computers_PingListDelete()
    {
        var api = CreateApi();

        await api.PingAsync("PC-A");
        await api.PingAsync("PC-B");
        var computers = (await api.GetComputersAsync()).Data;
        Assert.Equal(["PC-A", "PC-B"], computers.Select(c => c.Code).Order());

        await api.DeleteComputerAsync("PC-A");
        Assert.Equal(["PC-B"], (await api.GetComputersAsync()).Data.Select(c => c.Code));
    }

    [Fact]
    public async Task Reports_ErrorEventPatchAndUpload_AreKept()
    {
        var api = CreateApi();

        await api.PostErrorAsync("找不到視窗");
        await api.PostUserEventAsync(7, EventAction.珍品);
        var patch = await api.PatchUserAsync(7, new UpdateUserRequest { EventState = EventState.要處理珍品 });
        var upload = await api.UploadFileAsync(new StreamPart(new MemoryStream(Encoding.UTF8.GetBytes("log")), "log.txt"));

        Assert.True(patch.Success);
        Assert.Equal("log.txt", upload.Data);
        Assert.Equal("找不到視窗", Store.Errors.Single());
        Assert.Equal((7, EventAction.珍品), Store.UserEvents.Single());
        Assert.Equal((7, EventState.要處理珍品), Store.UserPatches.Single());
        Assert.Equal("log", Encoding.UTF8.GetString(Store.Files["log.txt"]));
    }

    [Fact]
    public void Settings_EmptyBaseUrlThrows_ApiKeyIsSent()
    {
        Assert.Throws<InvalidOperationException>(() => CreateApi(""));

        var client = CreateServices(apiKey: "key-from-settings").GetRequiredService<IHttpClientFactory>()
            .CreateClient(UniqueName.ForType<ITaskAssignmentApi>());
        Assert.Equal(["key-from-settings"], client.DefaultRequestHeaders.GetValues("ApiKey"));
    }
}
