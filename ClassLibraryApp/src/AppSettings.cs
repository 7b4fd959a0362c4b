namespace ClassLibraryApp;

/// <summary>
/// 程式設定（appsettings.json 的 AppSettings 區段）
/// </summary>
public class AppSettings
{
    /// <summary>
    /// TaskAssignment API 的網址
    /// </summary>
    public string BaseUrl { get; set; } = string.Empty;

    /// <summary>
    /// TaskAssignment API 的 ApiKey 標頭
    /// </summary>
    public string ApiKey { get; set; } = string.Empty;
}
