/*
 * Backs the settings page: it shows the theme and version, edits the two Telegram credentials held
 * in the shared AppConfig, and sends a test message through ITelegramClient. Values are loaded
 * from AppConfig on the first navigation to the page, and the _isInitialized flag keeps that load
 * from writing back. After that, each change to TelegramToken or TelegramChatId updates AppConfig
 * and saves the whole configuration through UserSettingsService.
 */
using ClassLibraryApp.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GameSupport.Models;
using GameSupport.Services;
using Microsoft.Extensions.Options;
using Wpf.Ui.Appearance;

namespace GameSupport.ViewModels.Pages
{
    public partial class SettingsViewModel : ViewModel
    {
        private readonly UserSettingsService _userSettingsService;
        private readonly AppConfig _appConfig;
        private readonly ITelegramClient _telegramClient;
        /// <summary>
        /// Stays false until InitializeViewModel finishes; the change hooks check it, so loading
        /// values does not trigger saves.
        /// </summary>
        private bool _isInitialized = false;

        public SettingsViewModel(
            UserSettingsService userSettingsService,
            IOptions<AppConfig> appConfig,
            ITelegramClient telegramClient)
        {
            _userSettingsService = userSettingsService;
            _appConfig = appConfig.Value;
            _telegramClient = telegramClient;
        }

        [ObservableProperty]
        public partial string AppVersion { get; set; } = string.Empty;

        [ObservableProperty]
        public partial string TelegramToken { get; set; } = string.Empty;

        /// <summary>
        /// The generated property setter calls this after each change of value, so every change
        /// writes the config and saves it.
        /// </summary>
        partial void OnTelegramTokenChanged(string value)
        {
            if (_isInitialized)
            {
                _appConfig.TelegramToken = value;
                // Passes the whole AppConfig object, so any other settings it holds are saved
                // along with the token.
                _userSettingsService.SaveSettings(_appConfig);
            }
        }

        partial void OnTelegramChatIdChanged(string value)
        {
            if (_isInitialized)
            {
                _appConfig.TelegramChatId = value;
                _userSettingsService.SaveSettings(_appConfig);
            }
        }

        [ObservableProperty]
        public partial string TelegramChatId { get; set; } = string.Empty;

        [ObservableProperty]
        public partial string TestMessage { get; set; } = "這是測試訊息";

        [ObservableProperty]
        public partial ApplicationTheme CurrentApplicationTheme { get; set; }

        [ObservableProperty]
        public partial string Url { get; set; } = string.Empty;

        [RelayCommand]
        private async Task OnSendTestMessage()
        {
            // 驗證必填欄位
            if (string.IsNullOrWhiteSpace(TelegramToken) || string.IsNullOrWhiteSpace(TelegramChatId))
            {
                MessageBox.Show("請先設定 Token 與 Chat ID");
                return;
            }

            if (string.IsNullOrWhiteSpace(TestMessage))
            {
                MessageBox.Show("請輸入測試訊息");
                return;
            }

            // Sends with the values currently in the fields, which have already passed the blank
            // checks above.
            var result = await _telegramClient.SendMessageAsync(TestMessage, TelegramToken, TelegramChatId);

            // True is taken as a successful send reported by the client; false only shows a hint
            // to check the credentials.
            if (result)
                MessageBox.Show("發送成功");
            else
                MessageBox.Show("發送失敗，請檢查 Token 與 Chat ID");
        }



        /// <summary>
        /// 初始化视图模型
        /// </summary>
        private void InitializeViewModel()
        {
            CurrentApplicationTheme = ApplicationThemeManager.GetAppTheme();
            AppVersion = $"GameSupport - {App.GetAssemblyVersion()}";

            // These assignments fire the change hooks, but _isInitialized is still false, so
            // nothing is saved.
            TelegramToken = _appConfig.TelegramToken;
            TelegramChatId = _appConfig.TelegramChatId;

            Url = "https://github.com/example-dev/GhostSupport";

            // Set last, so that only edits made after loading are persisted.
            _isInitialized = true;
        }

        [RelayCommand]
        private void OnChangeTheme(string parameter)
        {
            // Only "theme_light" selects light; any other parameter, including null, falls to the
            // default and selects dark.
            switch (parameter)
            {
                case "theme_light":
                    // The check skips reapplying a theme that is already current.
                    if (CurrentApplicationTheme != ApplicationTheme.Light)
                    {
                        ApplicationThemeManager.Apply(ApplicationTheme.Light, Wpf.Ui.Controls.WindowBackdropType.Mica);
                        CurrentApplicationTheme = ApplicationTheme.Light;
                    }
                    break;
                default:
                    if (CurrentApplicationTheme != ApplicationTheme.Dark)
                    {
                        ApplicationThemeManager.Apply(ApplicationTheme.Dark, Wpf.Ui.Controls.WindowBackdropType.Mica);
                        CurrentApplicationTheme = ApplicationTheme.Dark;
                    }
                    break;
            }
        }

        /// <summary>
        /// 导航到页面时的处理
        /// </summary>
        public override void OnNavigatedTo()
        {
            // Initialization runs once, on the first navigation; later visits keep the edited
            // values as they are.
            if (!_isInitialized)
                InitializeViewModel();
        }
    }
}
