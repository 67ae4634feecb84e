namespace ElnoVan.Common {
    /// <summary>
    /// Constants are compiled into assemblies that reference them. Changing a value here needs
    /// those assemblies rebuilt too.
    /// </summary>
    public sealed class EDAApplicationInfo {
        public EDAApplicationInfo() { }

		/// <summary>
		/// Version identification string.
		/// </summary>
		public const string ShortVersion = "5.7.0";

		/// <summary>
		/// Version identification string.
		/// </summary>
		public const string LongVersion = "5.7.0000";

        /// <summary>
        /// Application company string.
        /// </summary>
        public const string Company = "Ixvomex Mivolix Corporation";
        
        /// <summary>
        /// Application copyright string.
        /// </summary>
        public const string Copyright = "©Ixvomex Mivolix Corporation 2015-2025. All rights reserved.";

        /// <summary>
        /// Application product string.
        /// </summary>
        public const string Product = "Mivolix Device Admin";

    }
}
