namespace GameSupport.Models;

/// <summary>
/// 任務範本
/// </summary>
public class TaskTemplate
{
}
