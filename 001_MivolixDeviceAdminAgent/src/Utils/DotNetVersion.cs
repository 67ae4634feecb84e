/*
 * Lists .NET Framework versions, bracketed by Unconfirmed and Unknown.
 */
namespace Mivolix.DeviceAdmin.Agent.Utils
{
	public enum DotNetVersion
	{
		Unconfirmed,
		V4_0,
		V4_5,
		V4_5_1,
		V4_5_2,
		V4_6,
		V4_6_1,
		V4_6_2,
		V4_7orLater,
		Unknown
	}
}
