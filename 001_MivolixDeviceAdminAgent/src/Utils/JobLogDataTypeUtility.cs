/*
 * Decodes a job-log type mask in which each JobLogDataType member is its own bit, so one int can
 * carry several kinds at once.
 */
namespace Mivolix.DeviceAdmin.Agent.Utils
{
	public static class JobLogDataTypeUtility
	{
		public enum JobLogDataType
		{
			/// <summary>
			/// The values 1, 2, 4 and 8 occupy separate bits; a new member needs the next power of
			/// two to stay independent of the others.
			/// </summary>
			UserID = 1 << 0,
			MailAddress = 1 << 1,
			FaxNumber = 1 << 2,
			FolderDest = 1 << 3
		}

		/// <summary>
		/// ユーザID指定を持っているかどうかをbool値で返す
		/// </summary>
		/// <param name="types">種類</param>
		/// <returns>ユーザIDの指定を持っていればTrue</returns>
		public static bool HasUserIdType(int types)
		{
			// Each check masks out one bit and ignores the rest. For types = 5 (UserID |
			// FaxNumber), HasUserIdType and HasFaxNumberType return true, while HasMailAddressType
			// and HasfolderDestType return false.
			if ((types & (int)JobLogDataType.UserID) == (int)JobLogDataType.UserID)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// MailAddress指定を持っているかどうかをbool値で返す
		/// </summary>
		/// <param name="types">種類</param>
		/// <returns>MailAddressの指定を持っていればTrue</returns>
		public static bool HasMailAddressType(int types)
		{
			if ((types & (int)JobLogDataType.MailAddress) == (int)JobLogDataType.MailAddress)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// FaxNumber指定を持っているかどうかをbool値で返す
		/// </summary>
		/// <param name="types">種類</param>
		/// <returns>FaxNumberの指定を持っていればTrue</returns>
		public static bool HasFaxNumberType(int types)
		{
			if ((types & (int)JobLogDataType.FaxNumber) == (int)JobLogDataType.FaxNumber)
			{
				return true;
			}
			return false;
		}


		/// <summary>
		/// FolderDest指定を持っているかどうかをbool値で返す
		/// </summary>
		/// <param name="types">種類</param>
		/// <returns>FolderDestの指定を持っていればTrue</returns>
		public static bool HasfolderDestType(int types)
		{
			if ((types & (int)JobLogDataType.FolderDest) == (int)JobLogDataType.FolderDest)
			{
				return true;
			}
			return false;
		}

	}

}
