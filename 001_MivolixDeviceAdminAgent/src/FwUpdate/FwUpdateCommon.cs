namespace Mivolix.DeviceAdmin.Agent.FwUpdate
{
    /// <summary>
    /// アップデートオプション
    /// </summary>
    public enum UpdateOptionKind
    {
        /// <summary>
        /// Selects how far an update proceeds once data is sent.
        /// </summary>
        WaitReboot, ///< リブートを待つ
        SendOnly,   ///< データ送信のみ実行する
        Downgrade   ///< ダウングレード起こしたモジュールを復帰させるために利用
    }

    /// <summary>
    /// FW拡張子
    /// </summary>
    public enum FwFileExtensionKind
    {
        /// <summary>
        /// The numeric values are explicit, so changing one alters what is stored or exchanged for
        /// that file type.
        /// </summary>
        RCX_PS = 0x0000, ///< RCX_PS
        RCS_CS = 100,    ///< RCS_CS
        EFX = 101,       ///< EFX
        MOT = 102,       ///< MOT
    }
}
