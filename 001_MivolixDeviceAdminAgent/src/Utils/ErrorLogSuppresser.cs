/*
 * Decides whether an exception repeats the last recorded one closely enough that logging it again
 * should be skipped. IsSuppress only reads state. The caller records an exception by setting
 * LastException, which also stamps the time the suppression window is measured from.
 */
using System;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
	public sealed class ErrorLogSuppresser
	{
		private Exception lastException = null;

		/// <summary>
		/// ログの抑制時間を取得、設定します
		/// </summary>
		public TimeSpan SuppressTime
		{
			set;
			get;
		}

		/// <summary>
		/// 最後に発生した例外を取得、設定します
		/// </summary>
		public Exception LastException
		{
			set
			{
				// Every assignment restarts the window, even for an identical exception.
				LastExceptionTime = DateTime.Now;
				lastException = value;
			}
			get
			{
				return lastException;
			}
		}

		/// <summary>
		/// 最後に発生した例外
		/// </summary>
		private Exception LastExceptionInternal
		{
			set;
			get;
		}

		/// <summary>
		/// 最後に例外が発生した時刻
		/// </summary>
		private DateTime LastExceptionTime
		{
			set;
			get;
		}

		/// <summary>
		/// 抑制すべき例外かどうか
		/// </summary>
		/// <param name="ex">発生した例外</param>
		/// <returns>trueなら抑制すべき、falseなら通知すべき</returns>
		/// <remarks>返却値がtrueの場合、LastExceptionResetを行わない限り状態は変化しない</remarks>
		public bool IsSuppress(Exception ex)
		{
			//最初に設定された場合はログを出力して良い
			if (LastException == null)
			{
				return false;
			}

			//種類が違う場合はログを出力して良い
			if (LastException.GetType() != ex.GetType())
			{
				return false;
			}

			//メッセージが違う場合はログを出力して良い
			if (LastException.Message != ex.Message)
			{
				return false;
			}

			//設定した時刻から抑制時間が経過していたらログを出力して良い
			if (LastExceptionTime.Add(SuppressTime) < DateTime.Now)
			{
				// With a SuppressTime of five minutes and a matching exception recorded at 10:00,
				// a repeat at 10:03 is suppressed and one at 10:06 is not.
				return false;
			}

			return true;
		}
	}
}
