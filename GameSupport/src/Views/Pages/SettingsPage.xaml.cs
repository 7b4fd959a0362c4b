using GameSupport.ViewModels.Pages;

namespace GameSupport.Views.Pages;

public partial class SettingsPage
{
    public SettingsViewModel ViewModel { get; }

    public SettingsPage(SettingsViewModel viewModel)
    {
        ViewModel = viewModel;
        DataContext = viewModel;
        InitializeComponent();
    }
}
