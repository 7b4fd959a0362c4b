namespace GameSupport.Assets;

/// <summary>
/// 共用文字
/// </summary>
public static class SharedResourceDictionary
{
    private static readonly Dictionary<string, string> _values = new()
    {
        ["Start"] = "開始運作",
        ["Stop"] = "停止運作"
    };

    public static string GetValue(string key) => _values[key];
}
