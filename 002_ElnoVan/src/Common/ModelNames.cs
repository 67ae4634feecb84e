/*
 * Holds a set of model name strings, filled at type initialization, for membership lookups.
 */
using System.Collections.Generic;

namespace ElnoVan.Common {
	public static class ModelNames {
		public static HashSet<string> SHETLAND_TABLE = new HashSet<string>() {
			"Stylus Pro 9800", "Stylus Pro 9400",
			"PX-9500", "PX-9500S",
			"Stylus Pro 7800", "Stylus Pro 7400",
			"PX-7500", "PX-7500S"
		};
	}
}
