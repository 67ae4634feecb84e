using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData
{
    /// <summary>
    /// This class is base of job section data.
    /// </summary>
    public abstract class JobBase
    {
        #region public Property

        /// <summary>
        /// Job Id.
        /// </summary>
        public int JobId { get; set; }

        /// <summary>
        /// User Id.
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Sso User Id.
        /// </summary>
        public string SsoUserId { get; set; }

        /// <summary>
        /// Department name.
        /// </summary>
        public string Department { get; set; }

        /// <summary>
        /// LoggedInServer.
        /// </summary>
        public string LoggedInServer { get; set; }

        /// <summary>
        /// Job type.
        /// </summary>
        public JobType JobType { get; set; }

        /// <summary>
        /// Printer surface data.
        /// </summary>
        public IEnumerable<SurfaceData> Surfaces { get; set; }

        /// <summary>
        /// Printer sheet data.
        /// </summary>
        public IEnumerable<SheetData> Sheets { get; set; }

        /// <summary>
        /// Indicates the number of sheets.
        /// </summary>
        public int NumSheets { get; set; }

        /// <summary>
        /// Indicates the number of impressions.
        /// </summary>
        public int NumImpressions { get; set; }

        /// <summary>
        /// Printer job information data.
        /// </summary>
        public PrintInfoData PrintInfo { get; set; }

        /// <summary>
        /// Scan job information data.
        /// </summary>
        public ScanInfoData ScanInfo { get; set; }

        /// <summary>
        /// Job tag.
        /// </summary>
        public string JobTag { get; set; }

        #endregion public Property
    }
}
