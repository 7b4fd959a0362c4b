namespace ClassLibraryShared.Models
{
    /// <summary>
    /// 排隊中的使用者
    /// </summary>
    public class UserQueueDto
    {
        public int Id { get; set; }
        public string Account { get; set; } = string.Empty;
    }
}
