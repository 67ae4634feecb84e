/*
 * Setting-change request: sends bytes {2, 1} over the pipe and accepts only a reply of {2, 2}. It
 * uses function 0, the base class's LinkFunctionSetting, both in the Execute element and when
 * matching the Function value in the results.
 */
namespace ElnoVan.Common
{
    /// <summary>
    /// ネットワーク設定パフォーマンスクラス(設定変更)
    /// </summary>
    public class NdSettingPerformChangeSetting : NdSettingPerform
    {
        //** constant ********************************************************************
        /// <summary>
        /// 実行機能（設定変更）
        /// </summary>
        private const byte ExecFuncChangeSetting = 2;

        /// <summary>
        /// 実行順序の開始
        /// </summary>
        private const byte ExecOrderStart = 1;

        /// <summary>
        /// 実行順序の終了
        /// </summary>
        private const byte ExecOrderEnd = 2;

        /// <summary>
        /// 実行機能(設定変更)
        /// </summary>
        private const int LinkFunctionChangeSetting = LinkFunctionSetting;

        //** variable ********************************************************************
        /// <summary>
        /// 書き込みバッファ
        /// </summary>
        private byte[] m_WriteBuffer = new byte[2] { ExecFuncChangeSetting, ExecOrderStart };

        //** function ********************************************************************
        /// <summary>
        /// ネットワーク設定パフォーマンスクラス(設定変更)
        /// </summary>
        public NdSettingPerformChangeSetting() { }

        /// <summary>
        /// EDAComNET呼び出し後のコマンドセットのレスポンスをチェックします。
        /// </summary>
        /// <returns> 配列の値が、想定する値であるか</returns>
        protected override bool CheckCommandSetResponse()
        {
            // The reply must echo function byte 2 and carry end marker 2. Any other pair, such as
            // the unchanged request {2, 1}, makes PostProcess fail with 2.
            if (m_ReadBuffer[0] == ExecFuncChangeSetting
                && m_ReadBuffer[1] == ExecOrderEnd)
            {
                return true;
            }

            return false;
        }

        #region プロパティ
        /// <summary>
        /// 実行機能
        /// </summary>
        protected override int LinkFunction
        {
            get
            {
                // Results tagged with any function number other than 0 are rejected by
                // PostProcess.
                return LinkFunctionChangeSetting;
            }
        }

        /// <summary>
        /// EDAComNETへのindex=0から始まるコマンドセットです。
        /// </summary>
        protected override byte[] WriteBuffer
        {
            get // Getter
            {
                return m_WriteBuffer;
            } // get
        }
        #endregion
    }
}
