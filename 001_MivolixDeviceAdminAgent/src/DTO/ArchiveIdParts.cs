/*
 * Serializes one report archive ID as a public field named archiveId.
 */
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    [DataContract]
    public class ArchiveIdParts {
		/// <summary>ID（レポートアーカイブID）</summary>
		[DataMember(Name = "archiveId", Order = 0)]
		public string ArchiveId;
    }
}
