using System.Reflection;
using ClassLibraryApp;
using ClassLibraryApp.Extensions;
using ClassLibraryApp.Factorys;
using ClassLibraryApp.Services;
using ClassLibraryShared.Interfaces;
using ClassLibraryShared.Models;
using GameSupport.Models;
using GameSupport.Services;
using GameSupport.ViewModels.Pages;
using GameSupport.ViewModels.UserControls;
using GameSupport.Views.Pages;
using GameSupport.Views.UserControls;
using GameSupport.Views.Windows;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using Refit;
using Wpf.Ui;

namespace GameSupport;

/// <summary>
/// 程式進入點：建立主機、檢查授權後顯示主視窗
/// </summary>
public partial class App
{
    private static readonly IHost _host = Host.CreateDefaultBuilder()
        .UseContentRoot(AppContext.BaseDirectory)
        .ConfigureServices((context, services) =>
        {
            services.AddHostedService<ApplicationHostService>();

            services.AddSingleton<INavigationWindow, MainWindow>();
            services.AddSingleton<DashboardPage>();
            services.AddSingleton<DashboardViewModel>();
            services.AddSingleton<SettingsPage>();
            services.AddSingleton<SettingsViewModel>();
            services.AddTransient<GhostUserControl>();
            services.AddTransient<GhostUserControlViewModel>();
            services.AddTransient<AgeOfEmpiresUserControlViewModel>();
            services.AddTransient<AgeOfEmpiresPlayGameService>();

            services.AddSingleton<UserSettingsService>();
            services.AddSingleton(sp => Options.Create(sp.GetRequiredService<UserSettingsService>().LoadSettings()));
            services.Configure<AppSettings>(context.Configuration.GetSection("AppSettings"));
            services.AddSingleton<ILDPlayerServiceFactory, LdPlayerServiceFactory>();
            services.AddHttpClient<ITelegramClient, TelegramClient>(c => c.BaseAddress = new Uri("https://api.telegram.org/"));
            services.AddTaskAssignmentApi();
            services.AddRefitClient<ICertificationApi>()
                .ConfigureHttpClient((sp, c) => c.BaseAddress = new Uri(sp.GetRequiredService<IOptions<AppConfig>>().Value.CheckUuidUrl));
            services.AddSingleton<CheckCertificationService>();
        })
        .Build();

    public static string GetAssemblyVersion()
    {
        return Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? string.Empty;
    }

    /// <summary>
    /// 啟動：檢查授權，不通過就關閉，通過才啟動主機
    /// </summary>
    private async void OnStartup(object sender, StartupEventArgs e)
    {
        Appsession.Game = Game.Ghost;
        var (result, message) = await _host.Services.GetRequiredService<CheckCertificationService>()
            .CheckCertificationAsync(Appsession.Game);

        if (!string.IsNullOrWhiteSpace(message))
            MessageBox.Show(message);

        if (!result)
        {
            Shutdown();
            return;
        }

        await _host.StartAsync();
    }

    private async void OnExit(object sender, ExitEventArgs e)
    {
        await _host.StopAsync();
        _host.Dispose();
    }
}
