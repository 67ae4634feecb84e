/*
 * Sends a two-byte command, function 0x04 with order 0x01, through the NdSettingPerform base
 * class, and counts the call as successful only when the reply echoes function 0x04 with order
 * 0x02.
 */
namespace ElnoVan.Common {
  /// <summary>
  /// テンプレート設定画面を起動か終了するコマンドを発行
  /// </summary>
  public class NdSettingPerformTemplate : NdSettingPerform {

    private const byte ExecFuncSettingTemplate = 0x04;
    private const byte ExecOrderStart = 0x01;
    private const byte ExecOrderEnd = 0x02;

    private byte[] m_WriteBuffer = {
        ExecFuncSettingTemplate ,
        ExecOrderStart
    };

    public NdSettingPerformTemplate() : base() {
    }
      
    protected override bool CheckCommandSetResponse() {
      // Only the first two reply bytes are checked. A reply that echoes the sent order 0x01
      // unchanged counts as failure.
      if (m_ReadBuffer[0] == ExecFuncSettingTemplate && m_ReadBuffer[1] == ExecOrderEnd) {
        return true;
      }
      return false;
    }

    protected override int LinkFunction {
      get {
        return 2;
      }
    }

    protected override byte[] WriteBuffer {
      get {
        return m_WriteBuffer;
      }
    }
  }
}
