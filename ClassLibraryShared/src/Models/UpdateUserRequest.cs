namespace ClassLibraryShared.Models
{
    /// <summary>
    /// 修改使用者的內容
    /// </summary>
    public class UpdateUserRequest
    {
        public EventState EventState { get; set; }
    }
}
