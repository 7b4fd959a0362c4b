/*
 * Defines the exception types for game runs. Crash and IL2CPP errors derive directly from
 * Exception and carry an optional integer error code, while the not-found and timeout errors share
 * the GameException base. Some constructors prefix the message with a fixed label and others pass
 * it through unchanged.
 */
namespace ClassLibraryApp.Exceptions;

/// <summary>
/// 閃退異常 - 遊戲執行時閃退
/// </summary>
public class CrashException : Exception
{
    /// <summary>
    /// Stays 0 unless the (message, errorCode) constructor is used.
    /// </summary>
    public int ErrorCode { get; private set; }

    public CrashException() { }

    /// <summary>
    /// Only this single-argument overload adds the prefix. The inner-exception and error-code
    /// overloads keep the message exactly as given.
    /// </summary>
    public CrashException(string message) : base($"閃退: {message}") { }

    public CrashException(string message, Exception inner) : base(message, inner) { }

    public CrashException(string message, int errorCode) : base(message)
    {
        ErrorCode = errorCode;
    }
}

/// <summary>
/// IL2CPP 異常 - IL2CPP 程式碼執行錯誤
/// </summary>
public class IL2CPPException : Exception
{
    public int ErrorCode { get; private set; }

    public IL2CPPException() { }

    public IL2CPPException(string message) : base($"IL2CPP: {message}") { }

    public IL2CPPException(string message, Exception inner) : base(message, inner) { }

    public IL2CPPException(string message, int errorCode) : base(message)
    {
        ErrorCode = errorCode;
    }
}

/// <summary>
/// 遊戲異常基類 - 所有遊戲自定義異常的父類別
/// </summary>
public class GameException : Exception
{
    public GameException(string message) : base(message) { }
}

/// <summary>
/// 遊戲未找到異常
/// </summary>
public class GameNotFoundException : GameException
{
    public GameNotFoundException(string message) : base($"沒找到: {message}") { }
}

/// <summary>
/// 超時異常 - 等待遊戲回應超時
/// </summary>
public class GameTimeoutException(string message) : GameException(message)
{
}
