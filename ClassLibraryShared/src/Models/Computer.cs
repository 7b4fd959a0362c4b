using System;

namespace ClassLibraryShared.Models
{
    /// <summary>
    /// 電腦（以 Code 識別）
    /// </summary>
    public class Computer
    {
        public string Code { get; set; } = string.Empty;
        public DateTimeOffset LastPingTime { get; set; }
    }
}
