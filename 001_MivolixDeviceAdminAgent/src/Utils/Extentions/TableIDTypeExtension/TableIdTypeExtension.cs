/*
 * Treats the id value -1 as the marker for all ids; IsNotAllID is true for any other value.
 */
using Mivolix.DeviceAdmin.Agent.Entity;

namespace Mivolix.DeviceAdmin.Agent.Utils.Extentions.TableIDTypeExtension
{
    public static class TableIDTypeExtension
    {
        public static bool IsAllID(this long id)
        {
            return id == -1L;
        }

        public static bool IsNotAllID(this long id)
        {
            return !id.IsAllID();
        }
    }
}
