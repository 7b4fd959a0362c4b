// 替身伺服器（只在記憶體中）：
// - TaskAssignment 伺服器：ITaskAssignmentApi 的每個路由
// - 授權伺服器（ICertificationApi）：一律拒絕（404）
// - Telegram Bot API 的 sendMessage
// 啟動：dotnet run --project stubs/ApiServer -- --urls http://127.0.0.1:5080
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using ClassLibraryShared.Models;
using Microsoft.AspNetCore.Mvc;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSingleton<ApiStore>();
// Refit 以字串送出列舉
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.Converters.Add(new JsonStringEnumConverter()));
var app = builder.Build();

// TaskAssignment：每個遊戲一個使用者佇列
app.MapGet("/api/Users/Queues", (string game, ApiStore store) =>
{
    lock (store)
    {
        var status = store.Status(game);
        if (status != UserServiceStatus.Success)
            return new ApiResponse<UserQueueDto> { Success = false, Message = status.ToString() };
        var queue = store.Queue(game);
        var user = queue[0];
        queue.RemoveAt(0);
        return new ApiResponse<UserQueueDto> { Success = true, Data = user };
    }
});
app.MapGet("/api/Users/Queues/Status", (string game, ApiStore store) =>
{
    lock (store) return new ApiResponse<UserServiceStatus> { Success = true, Data = store.Status(game) };
});
app.MapPost("/api/Users/Queues", (string game, UserQueueDto user, ApiStore store) =>
{
    lock (store) store.Queue(game).Add(user);
});
app.MapPost("/api/Users/Queues/Batch", (string game, List<UserQueueDto> users, ApiStore store) =>
{
    lock (store) store.Queue(game).AddRange(users);
});
app.MapPost("/api/Users/Queues/Priority", (string game, List<UserQueueDto> users, ApiStore store) =>
{
    lock (store) store.Queue(game).InsertRange(0, users);
});
app.MapDelete("/api/Users/Queues/All", (string game, ApiStore store) =>
{
    lock (store) store.Queue(game).Clear();
});
app.MapPut("/api/Users/Queues/Suspend", (string game, ApiStore store) =>
{
    lock (store) store.Suspended.Add(game);
});
app.MapPut("/api/Users/Queues/UnSuspend", (string game, ApiStore store) =>
{
    lock (store) store.Suspended.Remove(game);
});

// 電腦
app.MapPost("/api/Computers/{code}/ping", (string code, ApiStore store) =>
{
    lock (store) store.Computers[code] = new Computer { Code = code, LastPingTime = DateTimeOffset.Now };
});
app.MapGet("/api/Computers", (ApiStore store) =>
{
    lock (store) return new ApiResponse<List<Computer>> { Success = true, Data = store.Computers.Values.ToList() };
});
app.MapDelete("/api/Computers/{code}", (string code, ApiStore store) =>
{
    lock (store) return store.Computers.Remove(code) ? Results.Ok() : Results.NotFound();
});

// 回報
app.MapPost("/api/Errors", async (HttpRequest request, ApiStore store) =>
{
    var error = await new StreamReader(request.Body).ReadToEndAsync();
    lock (store) store.Errors.Add(error);
});
app.MapPost("/api/Users/{id}/Event", (int id, [FromBody] EventAction action, ApiStore store) =>
{
    lock (store) store.UserEvents.Add((id, action));
});
app.MapPatch("/api/Users/{id}", (int id, UpdateUserRequest request, ApiStore store) =>
{
    lock (store) store.UserPatches.Add((id, request.EventState));
    return new ApiResponse<object> { Success = true };
});
app.MapPost("/api/Files/upload", async (HttpRequest request, ApiStore store) =>
{
    var file = (await request.ReadFormAsync()).Files["file"];
    if (file is null)
        return Results.BadRequest(new ApiResponse<string> { Message = "沒有檔案" });
    using var content = new MemoryStream();
    await file.CopyToAsync(content);
    lock (store) store.Files[file.FileName] = content.ToArray();
    return Results.Ok(new ApiResponse<string> { Success = true, Data = file.FileName });
});

// 授權伺服器：替身一律拒絕
app.MapGet("/api/Certifications", () => Results.NotFound());
app.MapGet("/api/Time", () => Results.NotFound());

// Telegram Bot API：sendMessage
app.MapPost("/bot{token}/sendMessage", (string token, JsonObject body, ApiStore store) =>
{
    if (!Regex.IsMatch(token, @"^\d+:[A-Za-z0-9_-]{30,}$"))
        return Results.Json(new { ok = false, error_code = 401, description = "Unauthorized" }, statusCode: 401);
    var chatId = body["chat_id"]?.ToString();
    var text = body["text"]?.ToString();
    if (string.IsNullOrEmpty(chatId) || string.IsNullOrEmpty(text))
        return Results.Json(new { ok = false, error_code = 400, description = "Bad Request: chat_id and text are required" }, statusCode: 400);
    lock (store) store.TelegramMessages.Add((chatId, text));
    return Results.Json(new { ok = true, result = new { chat = new { id = chatId }, text } });
});

app.Run();

/// <summary>
/// 替身伺服器在記憶體中保存的資料
/// </summary>
public class ApiStore
{
    private readonly Dictionary<string, List<UserQueueDto>> _queues = new();
    public HashSet<string> Suspended { get; } = new();
    public Dictionary<string, Computer> Computers { get; } = new();
    public List<string> Errors { get; } = new();
    public List<(int Id, EventAction Action)> UserEvents { get; } = new();
    public List<(int Id, EventState State)> UserPatches { get; } = new();
    public Dictionary<string, byte[]> Files { get; } = new();
    public List<(string ChatId, string Text)> TelegramMessages { get; } = new();

    public List<UserQueueDto> Queue(string game) =>
        _queues.TryGetValue(game, out var queue) ? queue : _queues[game] = new List<UserQueueDto>();

    public UserServiceStatus Status(string game) =>
        Suspended.Contains(game) ? UserServiceStatus.IsSuspend
        : Queue(game).Count == 0 ? UserServiceStatus.UserNull
        : UserServiceStatus.Success;
}

public partial class Program;
