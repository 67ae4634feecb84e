namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// 論理演算を示す
    /// </summary>
    public enum OperationType
    {
        /// <summary>
        /// AND演算
        /// </summary>
        AND = 0,

        /// <summary>
        /// OR演算
        /// </summary>
        OR = 1,

        /// <summary>
        /// 式なし。データをそのまま使って空欄を回避
        /// </summary>
        NULL = 2
    }
}
