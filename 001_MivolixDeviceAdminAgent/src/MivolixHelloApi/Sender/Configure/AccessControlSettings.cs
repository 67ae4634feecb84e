/*
 * Holds access-control settings as nullable values, which stay null until assigned.
 */
using System.Collections.Generic;
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure
{
    public class AccessControlSettings
    {
        public int? AccessControlBasic { get; set; }
        public List<AccessControl.AccessControlUserSetting> AccessControlUserSetting { get; set; }

        public void SetAccessControlBasic(AccessControl.AccessControlBasicType mode)
        {
            // The mode is cast to int, so the property keeps the mode's numeric value rather than
            // the mode itself.
            this.AccessControlBasic = (int)mode;
        }
    }
}
