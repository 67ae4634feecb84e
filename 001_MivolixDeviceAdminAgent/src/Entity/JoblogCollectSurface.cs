namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of JoblogCollectSurface.
    /// </summary>
    public class JoblogCollectSurface : IDatabaseEntity
    {
        /// <summary>
        /// Gets or sets refers to JoblogJobinfo Table Column.
        /// </summary>
        public long JoblogId { get; set; }

        /// <summary>
        /// Gets or sets refers to JoblogCollect Table Column.
        /// </summary>
        public long JoblogCollectId { get; set; }

        /// <summary>
        /// Gets or sets refers to Device Table Column.
        /// </summary>
        public long DeviceId { get; set; }

        /// <summary>
        /// Gets or sets paper size.
        /// </summary>
        public int PaperSize { get; set; }

        /// <summary>
        /// Gets or sets two-sided print flag.
        /// </summary>
        public bool TwoSided { get; set; }

        /// <summary>
        /// Gets or sets color printing flag.
        /// </summary>
        public bool Color { get; set; }

        /// <summary>
        /// Get or sets return a number of printed pages.
        /// </summary>
        public int NumSurfaces { get; set; }

        /// <summary>
        /// Get or sets the report1type.
        /// </summary>
        public int Report1Type { get; set; }
    }
}
