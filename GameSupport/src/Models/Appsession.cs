using ClassLibraryShared.Models;
using GameSupport.Models;

namespace GameSupport.Models;

/// <summary>
/// 程式通用
/// </summary>
public static class Appsession
{
    /// <summary>
    /// 軟體屬性
    /// </summary>
    public static Game Game { get; set; }

    /// <summary>
    /// 軟體有效相關
    /// </summary>
    public static Certification Certification { get; set; } = new Certification();
}
