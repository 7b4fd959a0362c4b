namespace ClassLibraryShared.Models
{
    /// <summary>
    /// 伺服器回應的外層
    /// </summary>
    public class ApiResponse<T>
    {
        public bool Success { get; set; }
        public string Message { get; set; } = string.Empty;
        public T Data { get; set; }
    }
}
