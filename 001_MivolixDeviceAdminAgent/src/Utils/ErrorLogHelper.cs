using System.Diagnostics;
using log4net;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
	/// <summary>
	/// Writes the agent's error entries to the log (log4net), at the level of the event entry type.
	/// </summary>
	public sealed class ErrorLogHelper
	{
		private static readonly ErrorLogHelper singleton = new ErrorLogHelper();

		private static readonly ILog logger = LogManager.GetLogger(typeof(ErrorLogHelper));

		private ErrorLogHelper()
		{
		}

		public static ErrorLogHelper GetInstance()
		{
			return singleton;
		}

		public void WriteEntry(string message, EventLogEntryType type)
		{
			switch (type)
			{
				case EventLogEntryType.Error:
				case EventLogEntryType.FailureAudit:
					logger.Error(message);
					break;
				case EventLogEntryType.Warning:
					logger.Warn(message);
					break;
				default:
					logger.Info(message);
					break;
			}
		}
	}
}
