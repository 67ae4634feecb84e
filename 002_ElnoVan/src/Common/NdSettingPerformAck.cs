namespace ElnoVan.Common
{
    /// <summary>
    /// ネットワーク設定パフォーマンスクラス(起動確認)
    /// Asks the setting helper whether it is up: function 0 (the number the other performs leave
    /// free), answered like a setting change, with the function echoed at order end.
    /// </summary>
    public class NdSettingPerformAck : NdSettingPerform
    {
        private const byte ExecFuncAck = 0;

        private const byte ExecOrderStart = 1;

        private const byte ExecOrderEnd = 2;

        private byte[] m_WriteBuffer = new byte[2] { ExecFuncAck, ExecOrderStart };

        public NdSettingPerformAck() { }

        protected override bool CheckCommandSetResponse()
        {
            return m_ReadBuffer[0] == ExecFuncAck && m_ReadBuffer[1] == ExecOrderEnd;
        }

        protected override int LinkFunction
        {
            get
            {
                return LinkFunctionSetting;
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
