// 替身：WPF-UI（Wpf.Ui）沒有套件來源提供，這裡只有 GameSupport 呼叫的成員。
using System.Windows;
using System.Windows.Media;
using Wpf.Ui.Controls;

namespace Wpf.Ui.Appearance;

public enum ApplicationTheme
{
    Light,
    Dark
}

/// <summary>
/// 記錄目前主題，並為開啟中的視窗換色
/// </summary>
public static class ApplicationThemeManager
{
    private static ApplicationTheme _theme = ApplicationTheme.Light;

    public static ApplicationTheme GetAppTheme() => _theme;

    public static void Apply(ApplicationTheme theme, WindowBackdropType backdropType)
    {
        _theme = theme;
        var dark = theme == ApplicationTheme.Dark;
        Brush background = dark ? new SolidColorBrush(Color.FromRgb(0x20, 0x20, 0x20)) : Brushes.White;
        var foreground = dark ? Brushes.White : Brushes.Black;
        foreach (Window window in Application.Current.Windows)
        {
            window.Background = background;
            window.Foreground = foreground;
        }
    }
}
