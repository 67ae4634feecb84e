/*
 * Firmware file kinds; RCX_PS is 0, then RCS_CS 100, EFX 101, MOT 102.
 */
namespace Mivolix.DeviceAdmin.Agent.Core
{
    public enum FwFileExtensionKind
    {
        RCX_PS,
        RCS_CS = 100,
        EFX,
        MOT,
    }
}
