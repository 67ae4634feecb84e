/*
 * Gathers all descendants of a group from the [group] table by querying parent_id and recursing on
 * each child found, reusing one open DBAccessCore.
 */
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using static Mivolix.DeviceAdmin.Agent.Utils.DBAccessUtility;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
    internal static class GroupTableHelper
    {
        /// <summary>
        /// Results come depth-first: each child is followed by its own descendants. Example:
        /// children 2 and 3 of group 1, with 4 under 2, give [2, 4, 3].
        /// </summary>
        public static List<Group> GetGroupChilds(DBAccessCore core, long groupId)
        {
            ArgumentChecker.ThrowIfNull(core, nameof(core));

            var result = new List<Group>();
            var sql = "SELECT * FROM [group] WHERE parent_id = @parent_id";

            using (var reader = core.ExecuteReader(sql, CreateParameter(DbType.Int64, "parent_id", groupId)))
            {
                if (reader.HasRows)
                {
                    var helper = new DatabaseReadHelper(reader);
                    while (helper.Read(true))
                    {
                        var entity = helper.GetEntity(new Group());
                        result.Add(entity);

                        // The recursive query runs on the same core while this reader is still
                        // open.
                        result.AddRange(GetGroupChilds(core, entity.Id));
                    }
                }
            }

            return result;
        }
    }
}
