/*
 * Gives the base perform a two-byte request, the scan-authentication edit-user function 6 followed
 * by order start 1, and accepts a reply only when it echoes function 6 with order end 2.
 */
namespace ElnoVan.Common
{
    /// <summary>
    /// ネットワーク設定パフォーマンスクラス(スキャン認証ユーザー編集)
    /// Opens the helper's device-user editor for scanner local authentication: function byte 6, after
    /// the edit-user perform's 5.
    /// </summary>
    public class NdSettingPerformEditUserForScanAuth : NdSettingPerform
    {
        private const byte ExecFuncEditUserForScanAuth = 6;

        private const byte ExecOrderStart = 1;

        private const byte ExecOrderEnd = 2;

        /// <summary>
        /// Byte 0 is the only difference from the plain edit-user request {5, 1}, and the reply
        /// check below keys on that same byte.
        /// </summary>
        private byte[] m_WriteBuffer = new byte[2] { ExecFuncEditUserForScanAuth, ExecOrderStart };

        public NdSettingPerformEditUserForScanAuth() { }

        protected override bool CheckCommandSetResponse()
        {
            return m_ReadBuffer[0] == ExecFuncEditUserForScanAuth && m_ReadBuffer[1] == ExecOrderEnd;
        }

        protected override int LinkFunction
        {
            get
            {
                return LinkFunctionEditDeviceUserForScanAuth;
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
