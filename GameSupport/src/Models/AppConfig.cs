/*
 * Holds the user settings that UserSettingsService writes to and reads from JSON: window size,
 * per-instance control entries, task schedules and templates, service URLs and global Telegram
 * credentials. Initializers give the defaults used when no file exists or a property is absent.
 */
namespace GameSupport.Models;

public class AppConfig
{
    public bool IsDevelopmentVersion { get; set; }
    public int Width { get; set; } = 1100;
    public int Height { get; set; } = 650;
    public List<GameControlData> GameControlDatas { get; set; } = new List<GameControlData>();
    public string CheckUuidUrl { get; set; } = "https://check-uuid.example";
    public string GameSupportUrl { get; set; } = "https://portal.example/game-support";
    public List<TaskScheduleItem> TaskSchedules { get; set; } = new List<TaskScheduleItem>();
    public List<TaskTemplate> TaskTemplates { get; set; } = new List<TaskTemplate>();

    /// <summary>
    /// 全域 Telegram Bot Token
    /// </summary>
    public string TelegramToken { get; set; } = string.Empty;

    /// <summary>
    /// 全域 Telegram Chat ID
    /// </summary>
    public string TelegramChatId { get; set; } = string.Empty;
}
