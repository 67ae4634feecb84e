namespace ElnoVan.Common
{
    /// <summary>
    /// ネットワーク設定パフォーマンスクラス(終了)
    /// </summary>
    internal class NdSettingPerformExit : NdSettingPerform
    {
        //** constant ********************************************************************
        /// <summary>
        /// 実行機能(終了)
        /// </summary>
        private const byte ExecFuncExit = 1;

        /// <summary>
        /// 実行順序の開始
        /// </summary>
        private const byte ExecOrderStart = 1;

        /// <summary>
        /// 実行機能(終了)
        /// </summary>
        private const int LinkFunctionExit = LinkFunctionSetting;

        //** variable ********************************************************************
        /// <summary>
        /// 書き込みバッファ
        /// </summary>
        private byte[] m_WriteBuffer = new byte[2] { ExecFuncExit, ExecOrderStart };

        //** function ********************************************************************
        /// <summary>
        /// ネットワーク設定パフォーマンスクラス(終了)
        /// </summary>
        public NdSettingPerformExit() { }

        /// <summary>
        /// EDAComNET呼び出し後のコマンドセットのレスポンスをチェックします。
        /// </summary>
        /// <returns> 配列の値が、想定する値であるか</returns>
        protected override bool CheckCommandSetResponse()
        {
            // Always false, so Call on this class returns 2 from PostProcess even after a full
            // pipe exchange.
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
                // Uses the setting function value 0 when the parameter file is written before the
                // pipe signal.
                return LinkFunctionExit;
            }
        }

        /// <summary>
        /// EDAComNETへのindex=0から始まるコマンドセットです。
        /// </summary>
        protected override byte[] WriteBuffer
        {
            get // Getter
            {
                // Function 1, order 1; no reply check is made because CheckCommandSetResponse
                // never succeeds.
                return m_WriteBuffer;
			} // get
		} // プロパティ

		#endregion
	}
}
