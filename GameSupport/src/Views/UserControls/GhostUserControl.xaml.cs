using GameSupport.ViewModels.UserControls;

namespace GameSupport.Views.UserControls;

public partial class GhostUserControl
{
    public GhostUserControlViewModel ViewModel { get; }

    public GhostUserControl(GhostUserControlViewModel viewModel)
    {
        ViewModel = viewModel;
        DataContext = viewModel;
        InitializeComponent();
    }
}
