/*
 * Observable counters for control states, running time and success rate, for UI binding. The
 * toolkit generates a change-notifying property from each attributed field.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace GameSupport.Models;

/// <summary>
/// 遊戲控制項統計資料
/// </summary>
public partial class GameControlStatistics : ObservableObject
{
    [ObservableProperty]
    private int _totalControls;

    [ObservableProperty]
    private int _runningControls;

    [ObservableProperty]
    private int _stoppedControls;

    [ObservableProperty]
    private int _errorControls;

    [ObservableProperty]
    private TimeSpan _totalRunningTime;

    [ObservableProperty]
    private string _formattedRunningTime = "00:00:00";

    [ObservableProperty]
    private double _successRate;

    /// <summary>
    /// 更新運行時間
    /// </summary>
    public void UpdateRunningTime(TimeSpan time)
    {
        TotalRunningTime = time;
        // Hours come from TotalHours, so they do not wrap at a day: 1 day 2 h 3 m 4 s shows as
        // "26:03:04". D2 only pads, so 100 hours shows three digits.
        FormattedRunningTime = $"{(int)time.TotalHours:D2}:{time.Minutes:D2}:{time.Seconds:D2}";
    }
}
