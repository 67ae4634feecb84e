/*
 * Gives names to the integer codes used for job-log fields: job state, abort reason, job type,
 * report row type, paper size and scan type. Each kind of field has its own nested static class.
 */
namespace Mivolix.DeviceAdmin.Agent.Utils.Converter
{
	/// <summary>
	/// Every nested class numbers its values from 1, so a value of 0 matches none of the named
	/// constants.
	/// </summary>
	public static class DbNum
	{
		public static class JobState
		{
			public const int Done = 1;
			public const int Aborted = 2;
		}

		public static class JobStateAbortedReason
		{
			public const int Canceled = 1;
			public const int QuotaExceeded = 2;
			public const int NetworkError = 3;
			public const int DeviceBusy = 4;
			public const int DeviceError = 5;
			public const int PowerFailure = 6;
		}

		public static class JobType
		{
			public const int Copy = 1;
			public const int Scan = 2;
			public const int Fax = 3;
			public const int MemPrint = 4;
			public const int NetworkPrint = 5;
			public const int UsbPrint = 6;
		}

		public static class JoblogReport1Type
		{
			public const int PrintTwoSidedColor = 1;
			public const int PrintOneSidedColor = 2;
			public const int PrintTwoSidedMono = 3;
			public const int PrintOneSidedMono = 4;
			public const int CopyTwoSidedColor = 5;
			public const int CopyOneSidedColor = 6;
			public const int CopyTwoSidedMono = 7;
			public const int CopyOneSidedMono = 8;
			public const int FaxSend = 9;
			public const int Scan = 10;
			public const int FaxReceive = 11;
		}
		
		/// <summary>
		/// Combined names such as A3orLedger and B4orLegal share one code, so the number alone does
		/// not say whether a metric or US size was used.
		/// </summary>
		public static class PaperSize
		{
			public const int A3orLedger = 1;
			public const int A4orLetter = 2;
			public const int A5 = 3;
			public const int A6 = 4;
			public const int B4orLegal = 5;
			public const int B5 = 6;
			public const int Envelope = 7;
			public const int Other = 8;
		}

		public static class ScanType
		{
			public const int Email = 1;
			public const int Folder = 2;
			public const int Fax = 3;
			public const int Memory = 4;
			public const int Others = 5;
			public const int Unknown = 6;
		}
	}
}
