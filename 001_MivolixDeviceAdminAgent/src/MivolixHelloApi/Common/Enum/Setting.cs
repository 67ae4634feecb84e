/*
 * Two enums whose members take default values counting from zero in declaration order, so
 * inserting a member shifts every later value.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Enum
{
    public enum AuthRequestType
    {
        ShowBuiltinMessage,
        PinForAuth,
        PinForRegistration,

        /// <summary>
        /// The blank line above does not restart numbering: AuthForRegistration is 3 and
        /// SetDomainList is 4.
        /// </summary>
        AuthForRegistration,
        SetDomainList,
    }

    public enum MessageIdType
    {
        AuthSucceded,
        RegistrationSucceeded,
        PrintjobNotready,
        PrintjobEmpty,
        JobRemaining,
        QuotaExceeded,
        ForbiddenDevice,
        UnavailableTime,
        UnregisteredCard,
        IdcardRegistrationLimit,
        AuthFailed,
        DisabledDevice,
        ServerError,
        LogoutSucceeded,
        NoMessage,
    }
}
