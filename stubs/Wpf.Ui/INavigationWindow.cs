// 替身：WPF-UI（Wpf.Ui）沒有套件來源提供，這裡只有 GameSupport 呼叫的成員。
namespace Wpf.Ui;

/// <summary>
/// 可導航的主視窗
/// </summary>
public interface INavigationWindow
{
    void ShowWindow();

    void Navigate(Type pageType);
}
