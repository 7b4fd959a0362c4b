using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using ClassLibraryApp.Factorys;
using ClassLibraryGame.Services;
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

    [RelayCommand]
    public void OnBtnClick()
    {
        if (!IsWorking)
        {
            _scriptCts = new CancellationTokenSource();
            GameTask = Task.Run(() => Script(_scriptCts.Token), _scriptCts.Token);
            return;
        }

        _scriptCts?.Cancel();
    }

    public override async Task Script(CancellationToken cancellationToken)
    {
        try
        {
            if (!CheckCanScript()) return;
            Start();
            _logger.LogInformation("執行中");
        
            _logger.LogInformation("工作已完成");
        }
        catch (OperationCanceledException ex)
        {
            _logger.LogInformation("手動，已停止運作");
        }
        catch (Exception ex)
        {
            _logger.LogInformation($"{ex.Message}，已停止運作");
        }
        finally
        {
            Stop();
        }
    }


    public override bool CheckCanScript()
    {
        ldPlayer = _ldPlayerServiceFactory.Create(LdWindowName,"SM-G965N");
        if (!ldPlayer.FindAllHwnd())
        {
            MessageBox.Show($"没有找到{LdWindowName}");
            return false;
        }

        if (!ldPlayer.CheckSize())
        {
            MessageBox.Show("模擬器必須是960*540 平板版，模擬器設定記住大小取消勾選，重開即可");
            return false;
        }

        ldPlayer.BringWindowToFront();
        playGame = _serviceProvider.GetRequiredService<AgeOfEmpiresPlayGameService>();
        playGame.OnLog += (msg) => UpdateState(msg);
        playGame.BindWindow(ldPlayer.hwnd0, ldPlayer.hwnd1);
        return true;
    }
}
