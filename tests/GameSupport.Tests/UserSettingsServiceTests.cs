using System.IO;
using GameSupport.Models;
using GameSupport.Services;

namespace GameSupport.Tests;

/// <summary>
/// 設定的保存：UserSettingsService 的 user-settings.json
/// </summary>
public class UserSettingsServiceTests
{
    private readonly UserSettingsService _service = new();

    [Fact]
    public void SaveThenLoad_KeepsTelegramAndGameControls()
    {
        _service.SaveSettings(new AppConfig
        {
            TelegramToken = "123456789:token",
            TelegramChatId = "42",
            GameControlDatas = [new GameControlData { LdWindowName = "雷電模擬器-1", NeedTelegram = true, SelectedGameMode = "一條龍", RoundTime一條龍 = 200,
                Schedule一條龍 = true, Hour一條龍 = 21, Minute一條龍 = 30, Schedule回幫會 = true, Hour回幫會 = 6, Minute回幫會 = 5 }]
        });

        var loaded = _service.LoadSettings();

        Assert.Equal("123456789:token", loaded.TelegramToken);
        Assert.Equal("42", loaded.TelegramChatId);
        var control = Assert.Single(loaded.GameControlDatas);
        Assert.Equal(("雷電模擬器-1", true, "一條龍", 200), (control.LdWindowName, control.NeedTelegram, control.SelectedGameMode, control.RoundTime一條龍));
        Assert.Equal((true, 21, 30, true, 6, 5), (control.Schedule一條龍, control.Hour一條龍, control.Minute一條龍, control.Schedule回幫會, control.Hour回幫會, control.Minute回幫會));
    }

    [Fact]
    public void DamagedFile_LoadsDefaults_BackupAndDelete()
    {
        var directory = Path.GetDirectoryName(_service.GetSettingsFilePath())!;
        File.WriteAllText(_service.GetSettingsFilePath(), "{ damaged");

        var loaded = _service.LoadSettings();
        Assert.Empty(loaded.GameControlDatas);
        Assert.Equal(string.Empty, loaded.TelegramToken);

        _service.BackupSettings();
        var backups = Directory.GetFiles(directory, "user-settings.backup.*.json");
        Assert.NotEmpty(backups);
        Assert.Equal("{ damaged", File.ReadAllText(backups[0]));
        foreach (var backup in backups) File.Delete(backup);

        _service.DeleteSettings();
        Assert.False(_service.SettingsFileExists());
    }
}
