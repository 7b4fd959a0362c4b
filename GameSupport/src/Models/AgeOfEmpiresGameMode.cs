namespace GameSupport.Models;

/// <summary>
/// 世紀帝國模式
/// </summary>
public enum AgeOfEmpiresGameMode
{
    None
}
