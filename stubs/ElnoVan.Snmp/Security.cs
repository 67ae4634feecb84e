// Stand-in for the SNMP library's SNMPv3 security and message types that 002's own fragments in
// ElnoVan.Common.Snmp (AuthenticationProviderHelper, IAuthenticationProvider, IEntity, IModule,
// IListenerBinding) name: only the members they use.
namespace ElnoVan.Common.Snmp
{
	[System.Flags]
	public enum Levels { None = 0, Authentication = 1, Privacy = 2, Reportable = 4 }

	public sealed class Header : ISegment
	{
		public Header(Levels securityLevel) { SecurityLevel = securityLevel; }

		public Levels SecurityLevel { get; private set; }

		/// <summary>The msgFlags octet.</summary>
		public ISnmpData GetData(VersionCode version) { return new OctetString(new[] { (byte)SecurityLevel }); }
	}

	public sealed class SecurityParameters
	{
		public OctetString AuthenticationParameters { get; set; }
	}

	public interface ISegment
	{
		ISnmpData GetData(VersionCode version);
	}

	public interface IPrivacyProvider
	{
		ISnmpData Encrypt(ISnmpData data, SecurityParameters parameters);
	}

	/// <summary>No authentication.</summary>
	public class DefaultAuthenticationProvider
	{
	}

	public static class PrivacyProviderHelper
	{
		/// <summary>The scope as sent: encrypted when the level asks for privacy.</summary>
		public static ISnmpData GetScopeData(IPrivacyProvider privacy, Header header, SecurityParameters parameters, ISnmpData rawScopeData)
		{
			return (header.SecurityLevel & Levels.Privacy) == Levels.Privacy ? privacy.Encrypt(rawScopeData, parameters) : rawScopeData;
		}
	}

	public interface IConstruct
	{
	}

	public interface ITypeAssignment
	{
	}

	public interface ISnmpMessage
	{
	}
}
