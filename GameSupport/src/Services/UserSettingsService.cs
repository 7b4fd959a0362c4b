/*
 * Persists AppConfig as indented JSON in a UserData folder under the application's base directory.
 * Loading never throws: a missing file, a file holding JSON null, or any read or parse error gives
 * a fresh AppConfig with its defaults. Both save methods log and rethrow, so callers learn of
 * failures. Helpers expose the path, test for the file, delete it, or copy it to a timestamped
 * backup beside it.
 */
using GameSupport.Models;
using System.IO;
using System.Text.Json;

namespace GameSupport.Services
{
    public class UserSettingsService
    {
        private readonly string _settingsDirectory;
        private readonly string _settingsFilePath;
        private readonly JsonSerializerOptions _jsonOptions;

        public UserSettingsService()
        {
            _settingsDirectory = Path.Combine(AppContext.BaseDirectory, "UserData");
            _settingsFilePath = Path.Combine(_settingsDirectory, "user-settings.json");
            // Case-insensitive matching lets files with differently cased property names still
            // load. Indented output keeps the file readable by hand.
            _jsonOptions = new JsonSerializerOptions
            {
                WriteIndented = true,
                PropertyNameCaseInsensitive = true
            };

            // 確保目錄存在
            if (!Directory.Exists(_settingsDirectory))
            {
                // The directory is created eagerly. The save methods check again in case it has
                // been removed since construction.
                Directory.CreateDirectory(_settingsDirectory);
            }
        }

        /// <summary>
        /// 載入使用者設定
        /// </summary>
        public AppConfig LoadSettings()
        {
            try
            {
                if (File.Exists(_settingsFilePath))
                {
                    var json = File.ReadAllText(_settingsFilePath);
                    var settings = JsonSerializer.Deserialize<AppConfig>(json, _jsonOptions);
                    // Deserialize yields null for a file containing the literal null, which is
                    // replaced by defaults.
                    return settings ?? new AppConfig();
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed and execution falls through to return defaults, so
                // the caller cannot tell a corrupt file from a missing one.
                Console.WriteLine($"載入使用者設定失敗: {ex.Message}");
            }

            return new AppConfig();
        }

        /// <summary>
        /// 儲存使用者設定（同步）
        /// </summary>
        public void SaveSettings(AppConfig config)
        {
            try
            {
                if (!Directory.Exists(_settingsDirectory))
                {
                    Directory.CreateDirectory(_settingsDirectory);
                }

                var json = JsonSerializer.Serialize(config, _jsonOptions);
                // Replaces any existing file in full.
                File.WriteAllText(_settingsFilePath, json);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"儲存使用者設定失敗: {ex.Message}");
                throw;
            }
        }

        /// <summary>
        /// 儲存使用者設定（異步）
        /// </summary>
        public async Task SaveSettingsAsync(AppConfig config)
        {
            try
            {
                if (!Directory.Exists(_settingsDirectory))
                {
                    Directory.CreateDirectory(_settingsDirectory);
                }

                var json = JsonSerializer.Serialize(config, _jsonOptions);
                // Same steps as SaveSettings; only the file write is awaited.
                await File.WriteAllTextAsync(_settingsFilePath, json);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"儲存使用者設定失敗: {ex.Message}");
                throw;
            }
        }

        /// <summary>
        /// 獲取設定檔路徑
        /// </summary>
        public string GetSettingsFilePath()
        {
            return _settingsFilePath;
        }

        /// <summary>
        /// 檢查設定檔是否存在
        /// </summary>
        public bool SettingsFileExists()
        {
            return File.Exists(_settingsFilePath);
        }

        /// <summary>
        /// 刪除設定檔
        /// </summary>
        public void DeleteSettings()
        {
            // Does nothing when there is no file.
            if (File.Exists(_settingsFilePath))
            {
                File.Delete(_settingsFilePath);
            }
        }

        /// <summary>
        /// 備份設定檔
        /// </summary>
        public void BackupSettings()
        {
            if (File.Exists(_settingsFilePath))
            {
                // The name uses local time to the second (yyyyMMddHHmmss). Overwrite is true, so a
                // second backup in the same second replaces the first.
                var backupPath = Path.Combine(_settingsDirectory, $"user-settings.backup.{DateTime.Now:yyyyMMddHHmmss}.json");
                File.Copy(_settingsFilePath, backupPath, true);
            }
        }
    }
}
