using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using ClassLibraryApp.Factorys;
using ClassLibraryApp.Services;
using CommunityToolkit.Mvvm.Input;
using GameSupport.Models;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace GameSupport.ViewModels.UserControls;

public partial class AgeOfEmpiresUserControlViewModel : GameUserControlViewModelBase
{
    protected AgeOfEmpiresPlayGameService playGame;
    private string selectedGameMode = "";

    public AgeOfEmpiresUserControlViewModel(
        ILogger<AgeOfEmpiresUserControlViewModel> logger,
        ILDPlayerServiceFactory ldPlayerServiceFactory,
        IServiceProvider serviceProvider)
        : base(logger, ldPlayerServiceFactory, serviceProvider)
    {
        Modes = new ObservableCollection<string>(Enum.GetNames(typeof(AgeOfEmpiresGameMode)));
        SelectedGameMode = Modes[0];
    }

    public string SelectedGameMode
    {
        get => selectedGameMode;
        set => SetProperty(ref selectedGameMode, value);
    }

    public override bool CheckCanScript()
    {
        if (!base.CheckCanScript()) return false;
        playGame = _serviceProvider.GetRequiredService<AgeOfEmpiresPlayGameService>();
        playGame.OnLog += (msg) => UpdateState(msg);
        playGame.BindWindow(ldPlayer.hwnd0, ldPlayer.hwnd1);
        return true;
    }
}
