/*
 * Batch-setting request: sends bytes {3, 1} over the pipe, counts a reply of {3, 2} as success,
 * and uses function 1 both in the Execute element and when matching the results.
 */
namespace ElnoVan.Common
{
    /// <summary>
    /// ネットワーク設定パフォーマンスクラス(一括設定)
    /// </summary>
    public class NdSettingPerformBatchSetting : NdSettingPerform
    {
        //** constant ********************************************************************
        /// <summary>
        /// 実行機能(一括設定)
        /// </summary>
        private const byte ExecFuncBatchSetting = 3;

        /// <summary>
        /// 実行順序の開始
        /// </summary>
        private const byte ExecOrderStart = 1;

        /// <summary>
        /// 実行順序の終了
        /// </summary>
        private const byte ExecOrderEnd = 2;

        //** variable ********************************************************************
        /// <summary>
        /// 書き込みバッファ
        /// </summary>
        private byte[] m_WriteBuffer = new byte[2] { ExecFuncBatchSetting, ExecOrderStart };

        //** function ********************************************************************
        /// <summary>
        /// ネットワーク設定パフォーマンスクラス(一括設定)
        /// </summary>
        public NdSettingPerformBatchSetting() { }

        /// <summary>
        /// EDAComNET呼び出し後のコマンドセットのレスポンスをチェックします。
        /// </summary>
        /// <returns>配列の値が、想定する値であるか</returns>
        protected override bool CheckCommandSetResponse()
        {
            // Byte 0 must echo the function byte 3 and byte 1 must change from start (1) to end
            // (2). A reply such as {3, 1} fails, and PostProcess then returns 2.
            if (m_ReadBuffer[0] == ExecFuncBatchSetting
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
                // PostProcess rejects results whose Function value in the file is not 1.
                return LinkFunctionBatchSetting;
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
