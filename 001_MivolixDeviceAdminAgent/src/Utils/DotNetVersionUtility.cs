/*
 * Detects the installed .NET Framework 4.x version once and caches it in a static field.
 * GetDotNet40PlusVersion reads the Release value from the 32-bit registry view under the NDP v4
 * Full key and maps it through CheckForDotNet45PlusVersion. Double-checked locking means
 * concurrent callers perform the registry read only once.
 */
using System;
using System.Linq;

using Microsoft.Win32;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
	public class DotNetVersionUtility
	{
		private static DotNetVersion m_InstalledLatestVersionForDotNet40Plus = DotNetVersion.Unconfirmed;
		private static object m_Lock = new object();

		public static DotNetVersion GetDotNet40PlusVersion()
		{
			//インスタンスが複数の場合、レジストリを取得する間に、ほかのインスタンスが実行したら、ここを通過する可能性がある
			if (m_InstalledLatestVersionForDotNet40Plus != DotNetVersion.Unconfirmed)
			{
				return m_InstalledLatestVersionForDotNet40Plus;
			}
			else
			{
				//「レジストリを参照して、GetDotNet40PlusVersionの値にセットする処理」を
				//他のインスタンスの「レジストリを参照して、GetDotNet40PlusVersionの値にセットする処理」から保護する。
				lock (m_Lock)
				{
					// The value is checked again inside the lock because another thread may have
					// stored a result while this one was waiting.
					if (m_InstalledLatestVersionForDotNet40Plus != DotNetVersion.Unconfirmed)
					{
						//もし、「レジストリを参照して、GetDotNet40PlusVersionの値にセットする処理」が
						//他のインスタンスのセットで終了していた場合は再度取得する必要がない
						return m_InstalledLatestVersionForDotNet40Plus;
					}
					DotNetVersion version = DotNetVersion.Unconfirmed;
					//RegistryHive.LocalMachine以下
					using (RegistryKey localMachineRootKey = RegistryKey.OpenBaseKey(
						RegistryHive.LocalMachine, RegistryView.Registry32))
					//NDP\v4\Fullキーを開く
					using (RegistryKey fullVersionForDotNet40And45PlusRootKey = localMachineRootKey.OpenSubKey(
						"SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\"))
					{
						// If the key or its Release value is missing, detection falls back to the
						// runtime's own version string.
						if (fullVersionForDotNet40And45PlusRootKey != null && fullVersionForDotNet40And45PlusRootKey.GetValue("Release") != null)
						{
							version = CheckForDotNet45PlusVersion((int)fullVersionForDotNet40And45PlusRootKey.GetValue("Release"));
						}
						else
						{
							//4.5未満でFullとClientProfileが存在しないため4.0の場合もあるため判定する。
							if (Environment.Version.ToString().Contains("4.0.30319"))
							{
								version = DotNetVersion.V4_0;
							}
						}
					}
					//レジストリを参照後、staticのInstalledLatestVersionForDotNet40Plusに値を設定する。
					//何度もレジストリを取得することを防ぐ
					m_InstalledLatestVersionForDotNet40Plus = version;
				}
				// If detection ends as Unconfirmed, the field keeps that value and the next call
				// repeats the registry read.
				return m_InstalledLatestVersionForDotNet40Plus;
			}
		}

		//NDP\v4\Fullキーの下にあるRelease名でチェックする
		//https://msdn.microsoft.com/ja-JP/library/hh925568(v=vs.110).aspx
		private static DotNetVersion CheckForDotNet45PlusVersion(int releaseKey)
		{
			// Thresholds are tested from highest to lowest, so the first match wins; a key from
			// 394802 to 460797 gives V4_6_2, and anything below 378389 gives Unknown.
			if (releaseKey >= 460798)
			{
				return DotNetVersion.V4_7orLater;
			}
			if (releaseKey >= 394802)
			{
				return DotNetVersion.V4_6_2;
			}
			if (releaseKey >= 394254)
			{
				return DotNetVersion.V4_6_1;
			}
			if (releaseKey >= 393295)
			{
				return DotNetVersion.V4_6;
			}
			if (releaseKey >= 379893)
			{
				return DotNetVersion.V4_5_2;
			}
			if (releaseKey >= 378675)
			{
				return DotNetVersion.V4_5_1;
			}
			if (releaseKey >= 378389)
			{
				return DotNetVersion.V4_5;
			}
			return DotNetVersion.Unknown;
		}
	}
}
