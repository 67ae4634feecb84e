/*
 * Builds a JobLogsSectionData from a JSON string by parsing it dynamically and converting each
 * enumerated element into a JobLog, in order.
 */
using System;
using Codeplex.Data;
using System.Collections.Generic;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData
{
	/// <summary>
	///   job logs data class
	/// </summary>
	public class JobLogsSectionData
	{
		public IEnumerable<JobLog> LogData { get; set; }

		/// <summary>
		///   parse to job logs data
		/// </summary>
		/// <param name="jsonData">serialized data</param>
		/// <returns>job logs data</returns>
		public static JobLogsSectionData Parse(string jsonData)
		{
			// Null is rejected before the try block, so it surfaces as an argument exception
			// rather than a parsing exception.
			if (jsonData == null)
			{
				throw new MivolixHelloApiArgumentException();
			}

			try
			{
				var result = new JobLogsSectionData();
				dynamic jobLogs = DynamicJson.Parse(jsonData);
				var jobLogsData = new List<JobLog>();
				foreach (var jobLog in jobLogs)
				{
					jobLogsData.Add(JobLog.Parse(jobLog));
				}
				result.LogData = jobLogsData;
				return result;
			}
			catch (System.Exception ex)
			{
				// Any failure, including an element JobLog.Parse rejects, is rewrapped with the
				// original message and inner exception.
				throw new MivolixHelloSectionParsingException(ex.Message, ex);
			}
		}
	}
}
