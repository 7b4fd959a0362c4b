using Dm;

namespace ClassLibraryApp.Services;

/// <summary>
/// 世紀帝國遊戲服務
/// </summary>
public class AgeOfEmpiresPlayGameService
{
    private readonly DmSoft _dm = new();

    public event Action<string>? OnLog;

    /// <summary>
    /// 以大漠插件綁定模擬器的繪圖視窗
    /// </summary>
    public void BindWindow(IntPtr hwnd0, IntPtr hwnd1)
    {
        var result = _dm.BindWindow((int)hwnd1, "dx2", "windows", "windows", 0);
        OnLog?.Invoke(result == 1 ? "綁定視窗成功" : "綁定視窗失敗");
    }
}
