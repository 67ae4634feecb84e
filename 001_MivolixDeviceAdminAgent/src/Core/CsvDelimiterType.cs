namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// The default value 0 means the delimiter is unset or was not recognised.
    /// </summary>
    public enum CsvDelimiterType
    {   
        /// <summary>
        /// 初期値 or 不明な値
        /// </summary>
        DefaultOrUnknown =0 ,

        Comma = 1,

        Semicolon = 2
    }
}
