/*
 * Reads the agent's tuning values from appSettings and falls back to built-in defaults when a key
 * is missing, blank or cannot be parsed. Integer settings all go through one parse helper. The
 * data-collection and USB-discovery thread limits are then scaled by the data-traffic level from
 * the agent's option settings, and the USB base count comes from the database instead of
 * appSettings. The two path getters fall back to folders beside the parent of the executing
 * assembly's directory. Nothing is cached in this class, so each getter reads its key on every
 * call.
 */
using Mivolix.DeviceAdmin.Agent.DbAccess;
using System;
using System.Configuration;
using System.IO;
using System.Reflection;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
	public static class ConfigurationUtility
	{
		public static int GetThreadPoolMinWorkerThread()
			=> GetAppSettingIntegerValue( "ThreadPoolMinWorkerThread", 300 );

		public static int GetJobControllerMaxWorkerCount()
			=> GetAppSettingIntegerValue( "JobControllerMaxWorkerCount", 10 );

		public static TimeSpan GetJobControllerTimeSpanForHistoryOfShrink()
			=> TimeSpan.FromMinutes( GetAppSettingIntegerValue( "JobControllerHistoryShrinkMinutes", 30 ) );

		/// <summary>
		/// The setting is given in seconds and converted here, so the default 60 becomes 60000
		/// milliseconds.
		/// </summary>
		public static int GetServiceMonitorIntervalMilliseconds()
			=> GetAppSettingIntegerValue( "ServiceMonitorIntervalSeconds", 60 ) * 1000;

		public static int GetServiceMonitorTimeoutMilliseconds()
			=> GetAppSettingIntegerValue( "ServiceMonitorTimeoutMilliseconds", 1000 );

		/// <summary>
		/// A base of 60 becomes 48 at traffic level 0, 60 at level 1 and 72 at level 2.
		/// </summary>
		public static int GetDataCollectMaxThreadCount()
			=> GetMaxThreadCountRefDataTraffic(
				GetAppSettingIntegerValue( "DataCollectMaxThreadCount", 60 ),
				AppSettingAccessor.GetInstance().OptionSettings.DeviceDataCollection.DataTraffic
			);

		public static int GetDataCollectForDeviceMaxThreadCount()
			=> GetMaxThreadCountRefDataTraffic(
				GetAppSettingIntegerValue( "DataCollectFroDeviceMaxThreadCount", 25 ),
				AppSettingAccessor.GetInstance().OptionSettings.DeviceDataCollection.DataTraffic
			);

		public static int GetDataCollectForAlertMaxThreadCount()
			=> GetMaxThreadCountRefDataTraffic(
				GetAppSettingIntegerValue( "DataCollectForAlertMaxThreadCount", 40 ),
				AppSettingAccessor.GetInstance().OptionSettings.DeviceDataCollection.DataTraffic
			);

		/// <summary>
		/// The base count comes from DBAccessCore rather than appSettings, and it then gets the
		/// same traffic scaling as the data-collection limits.
		/// </summary>
		public static int GetUSBDeviceDiscoveryMaxThreadCount()
			=> GetMaxThreadCountRefDataTraffic(
				DBAccessCore.GetDiscoveryThreadCountConfigForUSB(),
				AppSettingAccessor.GetInstance().OptionSettings.DeviceDataCollection.DataTraffic
			);

		public static string GetFilePathForDisabledAlertWatcher()
		{
			string setting = ConfigurationManager.AppSettings["FilePathForDisabledAlert"];
			// A missing or whitespace-only setting falls back to a folder named Mivolix.Core.602
			// inside the parent of the directory holding the executing assembly, so with the
			// assembly in <root>/bin the result is <root>/Mivolix.Core.602.
			if( string.IsNullOrWhiteSpace( setting ) )
			{
				var file = new FileInfo( Assembly.GetExecutingAssembly().Location );
				setting = Path.Combine( file.Directory.Parent.FullName, "Mivolix.Core.602" );
			}
			return setting;
		}

		public static string GetFilePathForDisabledScheduler()
		{
			string setting = ConfigurationManager.AppSettings["FilePathForDisabledReports"];
			// This uses the same fallback as the alert-watcher path, with Mivolix.Core.603 as the
			// folder name.
			if( string.IsNullOrWhiteSpace( setting ) )
			{
				var file = new FileInfo( Assembly.GetExecutingAssembly().Location );
				setting = Path.Combine( file.Directory.Parent.FullName, "Mivolix.Core.603" );
			}
			return setting;
		}

		public static int GetErrorSuppressSeconds()
			=> GetAppSettingIntegerValue( "ErrorSuppressSeconds", 3600 );

		public static int GetFirmwareUpdateForNetworkMaxThreadCount()
			=> GetAppSettingIntegerValue( "FirmwareUpdateForNetworkMaxThreadCount", 25 );

		public static int GetFirmwareUpdateForUSBMaxThreadCount()
			=> GetAppSettingIntegerValue( "FirmwareUpdateForUSBMaxThreadCount", 1 );

		public static int GetDeleteFirmwareFileMinutes()
			=> GetAppSettingIntegerValue( "DeleteFirmwareFileMinutes", 1440 );

		/// <summary>
		/// Only a missing key yields string.Empty, and an empty or whitespace value is returned as
		/// stored.
		/// </summary>
		public static string GetReportStoreLocation()
			=> ConfigurationManager.AppSettings["ReportStoreLocation"] ?? string.Empty;

		public static bool GetDeviceStatusReport()
		{
			var result = false;
			var strResult = ConfigurationManager.AppSettings["DeviceStatusReport"];
			// bool.TryParse accepts only true or false in any letter case, so anything else,
			// including 1 or yes, leaves this off.
			if( !string.IsNullOrWhiteSpace( strResult ) && bool.TryParse( strResult, out result ) )
			{
				return result;
			}

			return false;
		}

		public static bool RevertCSVFormat()
		{
			var result = false;
			var strResult = ConfigurationManager.AppSettings["RevertCSVFormat"];
			if( !string.IsNullOrWhiteSpace( strResult ) && bool.TryParse( strResult, out result ) )
			{
				return result;
			}

			return false;
		}

		private static int GetAppSettingIntegerValue( string key, int defaultValue )
		{
			int result = 0;
			string appConfig = ConfigurationManager.AppSettings[key];
			// Missing, blank or non-integer text returns the default. Any value that parses,
			// including zero or a negative number, is returned unchanged, so callers get no range
			// check.
			if( !string.IsNullOrWhiteSpace( appConfig ) && int.TryParse( appConfig, out result ) )
			{
				return result;
			}
			return defaultValue;
		}

		private static bool GetAppSettingBooleanValue( string key, bool defaultValue )
		{
			bool result = false;
			string appConfig = ConfigurationManager.AppSettings[key];
			if( !string.IsNullOrWhiteSpace( appConfig ) && bool.TryParse( appConfig, out result ) )
			{
				return result;
			}
			return defaultValue;
		}

		/// <summary>
		/// Scales a thread count by traffic level: level 0 takes 80% and level 2 takes 120%, both
		/// rounded down, while level 1 and any other level keep the count. For 25 threads this
		/// gives 20, 25 and 30, and a count of 1 at level 0 drops to 0.
		/// </summary>
		private static int GetMaxThreadCountRefDataTraffic( int threadCount, int dataTraffic )
		{
			var result = 0;

			switch( dataTraffic )
			{
				case 0:
					result = Convert.ToInt32( Math.Floor( Convert.ToDouble( threadCount ) * 0.8 ) );
					break;

				case 1:
					result = threadCount;
					break;

				case 2:
					result = Convert.ToInt32( Math.Floor( Convert.ToDouble( threadCount ) * 1.2 ) );
					break;

				default:
					result = threadCount;
					break;
			}

			return result;
		}
	}
}
