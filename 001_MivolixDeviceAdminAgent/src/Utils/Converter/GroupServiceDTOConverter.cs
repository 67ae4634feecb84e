/*
 * Converts group membership and group records between DTO and entity forms, turning string ids
 * into long values and back. Member ids and the parent id use long.Parse and throw on null or
 * malformed text. Group, previous and next ids use TryParse and fall back to 0.
 */
using System;
using System.Linq;
using Mivolix.DeviceAdmin.Agent.Entity;

using Group = Mivolix.DeviceAdmin.Agent.Entity.Group;

namespace Mivolix.DeviceAdmin.Agent.Utils.Converter
{
    internal static class GroupServiceDTOConverter
    {
        /// <summary>
        /// convert to groupMember from DTO group member.
        /// </summary>
        /// <param name="inDTO">DTO.GroupMember</param>
        /// <returns>GroupMember</returns>
        public static GroupMember FromGroupMember(DTO.GroupMember inDTO)
        {
            // Both ids are required, because long.Parse throws rather than defaulting.
            var outEntity = new GroupMember()
            {
                DeviceId = long.Parse(inDTO.DeviceId),
                GroupId = long.Parse(inDTO.GroupId),
            };

            return outEntity;
        }

        /// <summary>
        /// convert to Group from group information.
        /// </summary>
        /// <param name="inDTO">DTO.GroupInformation</param>
        /// <returns>Group</returns>
        public static Group FromGroupInformation(DTO.GroupInformation inDTO)
        {
            // TryParse leaves 0 for null, empty or malformed text. For example, an empty
            // PreviousGroupId gives previousId 0, and converting back through ToGroupInformation
            // then yields "0", not an empty string.
            var groupId = 0L;
            long.TryParse(inDTO.GroupId, out groupId);

            var previousId = 0L;
            long.TryParse(inDTO.PreviousGroupId, out previousId);

            var nextId = 0L;
            long.TryParse(inDTO.NextGroupId, out nextId);

            var outEntity = new Group()
            {
                Id = groupId,
                Name = inDTO.GroupName,
                ParentId = long.Parse(inDTO.ParentId),
                AutoFlag = inDTO.AutoFlag,
                previousId = previousId,
                nextId = nextId,
            };

            return outEntity;
        }

        /// <summary>
        /// convert to DTO group member from groupMember.
        /// </summary>
        /// <param name="inDBAccess">GroupMember</param>
        /// <returns>DTO.GroupMember</returns>
        public static DTO.GroupMember ToGroupMember(GroupMember inDBAccess)
        {
            var outDTO = new DTO.GroupMember()
            {
                DeviceId = inDBAccess.DeviceId.ToString(),
                GroupId = inDBAccess.GroupId.ToString(),
            };

            return outDTO;
        }

        /// <summary>
        /// convert to DTO.GroupInformation from Group.
        /// </summary>
        /// <param name="inDBAccess">Group</param>
        /// <returns>DTO.GroupInformation</returns>
        public static DTO.GroupInformation ToGroupInformation(Group inDBAccess)
        {
            // Ids are written with long.ToString, which reverses the parsing in
            // FromGroupInformation for valid ids.
            var outDTO = new DTO.GroupInformation()
            {
                GroupId = inDBAccess.Id.ToString(),
                GroupName = inDBAccess.Name,
                ParentId = inDBAccess.ParentId.ToString(),
                AutoFlag = inDBAccess.AutoFlag,
                PreviousGroupId = inDBAccess.previousId.ToString(),
                NextGroupId = inDBAccess.nextId.ToString(),
            };

            return outDTO;
        }
    }
}
