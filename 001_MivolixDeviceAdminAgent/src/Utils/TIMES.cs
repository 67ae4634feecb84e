/*
 * Declares the TIMES enum with members TEMPLATE (0) and KEY (1).
 */
namespace Mivolix.DeviceAdmin.Agent.Utils {
		public enum TIMES {
				TEMPLATE,
				KEY
		};
}
