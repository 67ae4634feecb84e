/*
 * Firmware update states grouped by tens: 10 scheduled, 21–22 in progress, 30–31 done, 51–57
 * locked, busy, unconfirmed or unsupported cases, 81–84 network, authentication, file or send
 * errors, and 90 failure.
 */
namespace Mivolix.DeviceAdmin.Agent.Core
{
    public enum FirmwareUpdateStatusKind
    {
        Scheduled = 10,
        Running = 21,
        SendComplete = 22,
        Complete = 30,
        LatestFirmmware = 31,
        LockedMutex = 51,
        DeviceBusy = 52,
        UnconfirmedReboot = 53,
        UnconfirmedFwVersion = 54,
        UnsupportedFwUpdateFunction = 55,
        UnknownFwVersion = 56,
        AcquireFailedAfterFwUpdate = 57,
        NetworkError = 81,
        AuthenticationError = 82,
        WrongFirmware = 83,
        SendError = 84,
        Failure = 90
    }
}
