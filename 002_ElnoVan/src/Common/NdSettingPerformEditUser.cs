/*
 * Gives the base perform a two-byte request, the edit-user function 5 followed by order start 1,
 * and accepts a reply only when it echoes function 5 with order end 2.
 */
namespace ElnoVan.Common
{
    /// <summary>
    /// ネットワーク設定パフォーマンスクラス(ユーザー編集)
    /// Opens the helper's device-user editor: function byte 5, the next free one after the template's 4.
    /// </summary>
    public class NdSettingPerformEditUser : NdSettingPerform
    {
        private const byte ExecFuncEditUser = 5;

        private const byte ExecOrderStart = 1;

        private const byte ExecOrderEnd = 2;

        private byte[] m_WriteBuffer = new byte[2] { ExecFuncEditUser, ExecOrderStart };

        public NdSettingPerformEditUser() { }

        protected override bool CheckCommandSetResponse()
        {
            // Both bytes must match: a reply such as {5, 1} or {6, 2} fails, so one that is
            // unfinished or from another function is rejected.
            return m_ReadBuffer[0] == ExecFuncEditUser && m_ReadBuffer[1] == ExecOrderEnd;
        }

        protected override int LinkFunction
        {
            get
            {
                return LinkFunctionEditDeviceUser;
            }
        }

        protected override byte[] WriteBuffer
        {
            get
            {
                return m_WriteBuffer;
            }
        }
    }
}
