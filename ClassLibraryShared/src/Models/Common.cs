/*
 * Shared enums for the API models. Game and UserServiceStatus carry JsonStringEnumConverter, so
 * System.Text.Json writes and reads them by member name. The other three enums have no such
 * attribute.
 */
using System.Text.Json.Serialization;

namespace ClassLibraryShared.Models
{
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum Game
    {
        None = 0,
        Ghost,
        Viking,
        AgeOfEmpires
    }

    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum UserServiceStatus
    {
        Success = 0,
        IsSuspend,
        Complete,
        ClientError,
        ServerError,
        UserNull
    }

    /// <summary>
    /// Members are numbered from 0 in declaration order, so reordering them changes any value kept
    /// or sent as a number.
    /// </summary>
    public enum EventAction
    {
        已收錢,
        已全部上架,
        沒錢開店,
        幽冥界,
        珍品,
        買不到藥水,
        錯誤偃師技能,
        新增,
        可工作,
        帳號或密碼錯誤,
        無法放棄日常,
        已完成前置,
        沒寶圖任務也無法接寶圖任務
    }

    public enum EventState
    {
        要收錢,
        要手動,
        要上架,
        要處理幽冥界,
        要處理珍品,
        要處理錯誤偃師技能,
        要處理買不到藥水
    }

    public enum Versions
    {
        Normal,
        NormalAndBeginner,
        Free
    }
}
