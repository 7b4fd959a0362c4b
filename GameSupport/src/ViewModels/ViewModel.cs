using CommunityToolkit.Mvvm.ComponentModel;

namespace GameSupport.ViewModels;

/// <summary>
/// 頁面 ViewModel 的基底
/// </summary>
public abstract class ViewModel : ObservableObject
{
    /// <summary>
    /// 導航到頁面時
    /// </summary>
    public virtual void OnNavigatedTo() { }
}
