namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// 値がONかOFFかを判定するフラグ型
    /// </summary>
    public enum OnOffFlags
    {
        /// <summary>
        /// OFF
        /// </summary>
        Off = 0,

        /// <summary>
        /// On
        /// </summary>
        On = 1,

        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 2
    }
}
