using System;

namespace ClassLibraryShared.Models
{
    /// <summary>
    /// 軟體授權
    /// </summary>
    public class Certification
    {
        public string Id { get; set; } = string.Empty;
        public bool IsTestVersion { get; set; }
        public DateTimeOffset Deadline { get; set; }
    }
}
