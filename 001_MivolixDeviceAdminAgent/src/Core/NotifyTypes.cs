/*
 * Whether results are only archived (0) or also e-mailed (1).
 */
namespace Mivolix.DeviceAdmin.Agent.Core
{
    public enum NotifyTypes
    {
        ArchiveOnly = 0,
        EmailAndArchive = 1
    }
}
