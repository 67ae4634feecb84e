namespace Mivolix.DeviceAdmin.Agent.Utils.Extentions.TableIDTypeExtension
{
    /// <summary>
    /// テーブルの主キー用拡張クラス
    /// </summary>
    public static class TableIDTypeExtension
    {
        /// <summary>
        /// 全指定のIDか？
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsAllID(this long id)
        {
            // -1 is the sentinel meaning every row; any other value, including 0, is a specific
            // ID.
            return (id == -1);
        }

        /// <summary>
        /// 全指定以外のIDか？
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsNotAllID(this long id)
        {
            return !id.IsAllID();
        }
    }
}
