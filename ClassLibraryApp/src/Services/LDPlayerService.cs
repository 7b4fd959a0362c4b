using System.Runtime.InteropServices;

using Microsoft.Extensions.Logging;

namespace ClassLibraryApp.Services;

/// <summary>
/// 雷電模擬器視窗（以視窗標題尋找）
/// </summary>
public class LDPlayerService
{
    private const int SW_RESTORE = 9;

    private readonly string _windowName;
    private readonly string _model;
    private readonly AppSettings _appSettings;
    private readonly ILogger<LDPlayerService> _logger;

    /// <summary>
    /// 模擬器主視窗
    /// </summary>
    public IntPtr hwnd0;

    /// <summary>
    /// 模擬器繪圖子視窗
    /// </summary>
    public IntPtr hwnd1;

    public LDPlayerService(string windowName, string model, AppSettings appSettings, ILogger<LDPlayerService> logger)
    {
        _windowName = windowName;
        _model = model;
        _appSettings = appSettings;
        _logger = logger;
    }

    /// <summary>
    /// 找主視窗與繪圖子視窗，兩個都找到才回傳 true
    /// </summary>
    public bool FindAllHwnd()
    {
        hwnd0 = FindWindow(null, _windowName);
        hwnd1 = hwnd0 == IntPtr.Zero ? IntPtr.Zero : FindWindowEx(hwnd0, IntPtr.Zero, "RenderWindow", null);
        _logger.LogInformation("{WindowName}({Model}): hwnd0={Hwnd0}, hwnd1={Hwnd1}", _windowName, _model, hwnd0, hwnd1);
        return hwnd0 != IntPtr.Zero && hwnd1 != IntPtr.Zero;
    }

    /// <summary>
    /// 繪圖區是否為 960*540
    /// </summary>
    public bool CheckSize()
    {
        return GetClientRect(hwnd1, out var rect) && rect.Right - rect.Left == 960 && rect.Bottom - rect.Top == 540;
    }

    /// <summary>
    /// 還原並置前模擬器視窗
    /// </summary>
    public void BringWindowToFront()
    {
        ShowWindow(hwnd0, SW_RESTORE);
        SetForegroundWindow(hwnd0);
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct RECT
    {
        public int Left, Top, Right, Bottom;
    }

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern IntPtr FindWindow(string? lpClassName, string lpWindowName);

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string? lpszWindow);

    [DllImport("user32.dll")]
    private static extern bool GetClientRect(IntPtr hWnd, out RECT lpRect);

    [DllImport("user32.dll")]
    private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

    [DllImport("user32.dll")]
    private static extern bool SetForegroundWindow(IntPtr hWnd);
}
