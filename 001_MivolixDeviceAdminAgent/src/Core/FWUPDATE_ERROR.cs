/*
 * Firmware update error codes; 51, 56 and 90 equal FirmwareUpdateStatusKind values.
 */
namespace Mivolix.DeviceAdmin.Agent.Core
{
    public enum FWUPDATE_ERROR
    {
        FWUPDATE_SUCCESS = 0,
        FWUPDATE_LOCKEDMUTEX = 51,
        FWUPDATE_UNKNOWNFWVERSION = 56,
        FWUPDATE_FAILURE = 90
    }
}
