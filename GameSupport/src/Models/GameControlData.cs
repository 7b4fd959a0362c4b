namespace GameSupport.Models;

public class GameControlData
{
    /// <summary>
    /// LdPlayer 窗口标题，用于识别对应的 LD 实例
    /// </summary>
    public string LdWindowName { get; set; } = string.Empty;
    public bool NeedTelegram { get; set; }
    /// <summary>
    /// Telegram Bot Token（舊欄位，將由 AppConfig 全域管理取代）
    /// </summary>
    public string TelegramToken { get; set; } = string.Empty;
    /// <summary>
    /// Telegram Chat ID（舊欄位，將由 AppConfig 全域管理取代）
    /// </summary>
    public string TelegramChatId { get; set; } = string.Empty;
    public int WaitTime喊話 { get; set; }
    public int RoundTime守財奴 { get; set; }
    /// <summary>
    /// 一條龍順時針輪次(1組需18秒(隊伍)，轉一趟習慣用200輪)
    /// </summary>
    public int RoundTime一條龍 { get; set; }
    public bool OnlyLock { get; set; }
    public bool UseBagThing { get; set; }
    public bool Schedule一條龍 { get; set; }
    public int Minute一條龍 { get; set; }
    public int Hour一條龍 { get; set; }
    public bool Schedule回幫會 { get; set; }
    public int Minute回幫會 { get; set; }
    public int Hour回幫會 { get; set; }
    public string SelectedGameMode { get; set; } = string.Empty;
    public string Content { get; set; } = string.Empty;
}
