namespace GameSupport.Models;

/// <summary>
/// 排程項目
/// </summary>
public class TaskScheduleItem
{
}
