namespace Mivolix.DeviceAdmin.Agent.Utils
{
	/// <summary>
	/// Default is also what is reported when suspend cannot be detected, so Default does not prove
	/// the machine is awake.
	/// </summary>
	public enum PowerModeState
	{
		/// <summary>
		/// Windows Server Core は Power Suspended を検知しないため、
		/// Default が返却される（2017/12/28）。
		/// </summary>
		Default,

		/// <summary>
		/// サスペンド中、
		/// サスペンド中（Modern Standby）
		/// レジュームクリティカル
		/// のいずれか
		/// </summary>
		Suspended,
	}
}
