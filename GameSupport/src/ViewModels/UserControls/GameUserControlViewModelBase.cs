using ClassLibraryApp.Factorys;
using ClassLibraryApp.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GameSupport.Assets;
using GameSupport.Helpers;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace GameSupport.ViewModels.UserControls;

public abstract partial class GameUserControlViewModelBase : ObservableObject, IDisposable
{
    protected readonly ILogger<GameUserControlViewModelBase> _logger;
    protected readonly ILDPlayerServiceFactory _ldPlayerServiceFactory;
    protected readonly IServiceProvider _serviceProvider;
    protected CancellationTokenSource _scriptCts;
    protected LDPlayerService ldPlayer;

    [ObservableProperty] public bool isWorking;

    private readonly CancellationTokenSource cts = new();
    public Guid Guid = Guid.NewGuid();
    public Task GameTask;
    [ObservableProperty] private string dot = string.Empty;

    [ObservableProperty] private ObservableCollection<string> modes = new();

    [ObservableProperty] private string state = "目前狀態: 尚未開始";
    [ObservableProperty] private string buttonText = "開始運作";
    [ObservableProperty] public string ldWindowName = "雷電模擬器-?";
    [ObservableProperty] public bool needTelegram;

    public GameUserControlViewModelBase(ILogger<GameUserControlViewModelBase> logger,
        ILDPlayerServiceFactory ldPlayerServiceFactory, IServiceProvider serviceProvider)
    {
        _logger = new StatusLogger<GameUserControlViewModelBase>(logger, UpdateState);
        _ldPlayerServiceFactory = ldPlayerServiceFactory;
        _serviceProvider = serviceProvider;
        Task.Run(async () =>
        {
            int dotCount = 0;
            while (!cts.Token.IsCancellationRequested)
            {
                try
                {
                    if (GameTask != null && !GameTask.IsCompleted)
                    {
                        dotCount = (dotCount + 1) % 4;
                        string dots = new string('.', dotCount);

                        Application.Current.Dispatcher.InvokeAsync(() => Dot = dots);
                    }
                    else if (!string.IsNullOrWhiteSpace(Dot))
                    {
                        Application.Current.Dispatcher.InvokeAsync(() => Dot = string.Empty);
                        dotCount = 0;
                    }

                    await Task.Delay(500, cts.Token);
                }
                catch (OperationCanceledException)
                {
                    // 正常結束，不印訊息或可記錄
                    break;
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception: " + e.Message);
                }
            }
        }, cts.Token);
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

    public virtual async Task Script(CancellationToken cancellationToken)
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


    /// <summary>
    /// 檢查 LD 視窗：找到、960*540，並置前
    /// </summary>
    public virtual bool CheckCanScript()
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
        return true;
    }


    public void Dispose()
    {
        cts.Cancel();
        _scriptCts?.Cancel();
        GC.SuppressFinalize(this);
    }


    public Action<Guid> DeleteGameControlAction { get; set; }

    [RelayCommand]
    private void DeleteGameControl()
    {
        DeleteGameControlAction(Guid);
        Dispose();
    }

    protected void Countdown(int totalSeconds, string hintStart = "", string hintEnd = "")
    {
        CountdownAsync(totalSeconds, hintStart, hintEnd, _scriptCts.Token).GetAwaiter().GetResult();
    }

    protected async Task CountdownAsync(int totalSeconds, string hintStart = "", string hintEnd = "",
        CancellationToken cancellationToken = default)
    {
        string prefix = !string.IsNullOrWhiteSpace(hintStart) ? $"{hintStart}，" : "";
        string suffix = !string.IsNullOrWhiteSpace(hintEnd) ? $"，{hintEnd}" : "";
        try
        {
            for (int i = 0; i < totalSeconds; i++)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    _logger.LogInformation(prefix + "倒計時已取消" + suffix);
                    break;
                }

                int remaining = totalSeconds - i;
                int minutes = remaining / 60;
                int seconds = remaining % 60;
                _logger.LogInformation($"{prefix}等待{minutes}分{seconds}秒{suffix}");
                await Task.Delay(1000, cancellationToken);
            }

            if (!cancellationToken.IsCancellationRequested)
                _logger.LogInformation(prefix + "等待結束" + suffix);
        }
        catch (OperationCanceledException)
        {
            _logger.LogInformation(prefix + "倒計時已取消" + suffix);
        }
    }

    protected void UpdateState(string state)
    {
        Application.Current?.Dispatcher.InvokeAsync(() => State = state);
    }

    protected void Start()
    {
        ButtonText = SharedResourceDictionary.GetValue("Stop");
        IsWorking = true;
    }

    protected void Stop()
    {
        Dot = "";
        ButtonText = SharedResourceDictionary.GetValue("Start");
        IsWorking = false;
    }

    protected static bool DateTimeGreaterThanMinutes(DateTime? firstDateTime, DateTime? secondDateTime,
        int minutes)
    {
        if (firstDateTime == null || secondDateTime == null)
        {
            return true;
        }

        return (firstDateTime.Value - secondDateTime.Value).TotalMinutes > minutes;
    }

    protected static bool DateTimeGreaterThanSeconds(DateTime? firstDateTime, DateTime? secondDateTime,
        int seconds)
    {
        if (firstDateTime == null || secondDateTime == null)
        {
            return true;
        }

        return (firstDateTime.Value - secondDateTime.Value).TotalSeconds > seconds;
    }
}
