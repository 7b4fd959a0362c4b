// 替身：大漠插件（Dm）是 Windows 的 COM 自動化插件，沒有套件來源提供。
// 這裡只有 AgeOfEmpiresPlayGameService 呼叫的成員，不會真的綁定視窗或操作遊戲。
namespace Dm;

/// <summary>
/// 大漠插件物件的替身
/// </summary>
public class DmSoft
{
    /// <summary>
    /// 綁定視窗：視窗句柄不為 0 時回傳 1（成功），否則回傳 0
    /// </summary>
    public int BindWindow(int hwnd, string display, string mouse, string keypad, int mode)
    {
        return hwnd != 0 ? 1 : 0;
    }
}
