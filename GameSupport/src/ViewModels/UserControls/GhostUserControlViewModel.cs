using System.Collections.ObjectModel;
using ClassLibraryApp.Factorys;
using ClassLibraryApp.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Extensions.Logging;

namespace GameSupport.ViewModels.UserControls;

/// <summary>
/// Ghost 控制項：模式與設定，在 LD 視窗上開始/停止
/// </summary>
public partial class GhostUserControlViewModel : GameUserControlViewModelBase
{
    public GhostUserControlViewModel(
        ILogger<GhostUserControlViewModel> logger,
        ILDPlayerServiceFactory ldPlayerServiceFactory,
        IServiceProvider serviceProvider)
        : base(logger, ldPlayerServiceFactory, serviceProvider)
    {
        Modes = new ObservableCollection<string>(Enum.GetNames(typeof(CloseGameModes)));
        SelectedGameMode = Modes[0];
    }

    [ObservableProperty]
    public partial string SelectedGameMode { get; set; } = string.Empty;

    [ObservableProperty]
    public partial int WaitTime喊話 { get; set; }

    [ObservableProperty]
    public partial string Content { get; set; } = string.Empty;

    [ObservableProperty]
    public partial int RoundTime守財奴 { get; set; }

    [ObservableProperty]
    public partial int RoundTime一條龍 { get; set; }

    [ObservableProperty]
    public partial bool Schedule一條龍 { get; set; }

    [ObservableProperty]
    public partial int Minute一條龍 { get; set; }

    [ObservableProperty]
    public partial int Hour一條龍 { get; set; }

    [ObservableProperty]
    public partial bool Schedule回幫會 { get; set; }

    [ObservableProperty]
    public partial int Minute回幫會 { get; set; }

    [ObservableProperty]
    public partial int Hour回幫會 { get; set; }

    [ObservableProperty]
    public partial bool OnlyLock { get; set; }

    [ObservableProperty]
    public partial bool UseBagThing { get; set; }
}
