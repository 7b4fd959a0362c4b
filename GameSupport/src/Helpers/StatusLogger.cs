using Microsoft.Extensions.Logging;

namespace GameSupport.Helpers;

/// <summary>
/// 寫入內部 logger，並把訊息交給 action（顯示為狀態）
/// </summary>
public class StatusLogger<T>(ILogger logger, Action<string> onMessage) : ILogger<T>
{
    public IDisposable? BeginScope<TState>(TState state) where TState : notnull => logger.BeginScope(state);

    public bool IsEnabled(LogLevel logLevel) => logger.IsEnabled(logLevel);

    public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
    {
        logger.Log(logLevel, eventId, state, exception, formatter);
        onMessage(formatter(state, exception));
    }
}
