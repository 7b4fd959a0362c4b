using GameSupport.Models;
using GameSupport.ViewModels;
using GameSupport.Views.Pages;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Wpf.Ui;

namespace GameSupport.Views.Windows;

public partial class MainWindow : INavigationWindow
{
    private readonly IServiceProvider _serviceProvider;

    public MainWindow(IServiceProvider serviceProvider, IOptions<AppConfig> options)
    {
        _serviceProvider = serviceProvider;
        InitializeComponent();
        Width = options.Value.Width;
        Height = options.Value.Height;
    }

    public void ShowWindow() => Show();

    /// <summary>
    /// 從服務取得頁面並顯示，再通知其 ViewModel
    /// </summary>
    public void Navigate(Type pageType)
    {
        var page = (FrameworkElement)_serviceProvider.GetRequiredService(pageType);
        RootFrame.Navigate(page);
        (page.DataContext as ViewModel)?.OnNavigatedTo();
    }

    private void OnDashboardClick(object sender, RoutedEventArgs e) => Navigate(typeof(DashboardPage));

    private void OnSettingsClick(object sender, RoutedEventArgs e) => Navigate(typeof(SettingsPage));
}
