/*
 * Activity kinds; unknown is -1, test mode stands apart at 99.
 */
namespace Mivolix.DeviceAdmin.Agent.Core
{
    public enum ActiveTypeKind
    {
        Unknown = -1,
        FwUpdate = 0,
        CheckCertification = 1,
        TestMode = 99
    }
}
