/*
 * Firmware update callback messages. Overall start, end and progress are 0 to 2. Prepare check,
 * send, update, reboot check and version check each start at an even value from 10 to 18 and end
 * at the next odd value. 99, 102 and 103 mark unknown, execution end and error.
 */
namespace Mivolix.DeviceAdmin.Agent.Core
{
    public enum FirmwareUpdateCallBackMessage
    {
        CALLBACKMESSAGE_ALL_START = 0,
        CALLBACKMESSAGE_ALL_END = 1,
        CALLBACKMESSAGE_PROGRESS = 2,
        CALLBACKMESSAGE_PREPARECHECK_START = 10,
        CALLBACKMESSAGE_PREPARECHECK_END = 11,
        CALLBACKMESSAGE_SEND_START = 12,
        CALLBACKMESSAGE_SEND_END = 13,
        CALLBACKMESSAGE_UPDATE_START = 14,
        CALLBACKMESSAGE_UPDATE_END = 15,
        CALLBACKMESSAGE_REBOOTCHECK_START = 16,
        CALLBACKMESSAGE_REBOOTCHECK_END = 17,
        CALLBACKMESSAGE_VERSIONCHECK_START = 18,
        CALLBACKMESSAGE_VERSIONCHECK_END = 19,
        CALLBACKMESSAGE_UNKNOWN = 99,
        CALLBACKMESSAGE_EXECUTION_END = 102,
        CALLBACKMESSAGE_ERROR = 103
    }
}
