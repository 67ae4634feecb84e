// Stand-in for the SNMP library's data types (ElnoVan.Common.Snmp: ISnmpData, SnmpType, VersionCode,
// ObjectIdentifier, OctetString, Integer32, Variable, CharacterCode): only the members 002 calls.
using System;
using System.Linq;
using System.Text;

namespace ElnoVan.Common.Snmp
{
	/// <summary>
	/// Only the BER tags for INTEGER (0x02) and OCTET STRING (0x04) are here. Other SNMP types,
	/// such as an object identifier or null, have no member and no data class, even though the
	/// library has them.
	/// </summary>
	public enum SnmpType { Integer32 = 0x02, OctetString = 0x04 }

	public enum VersionCode { V1 = 0, V2 = 1, V3 = 3 }

	public interface ISnmpData
	{
		SnmpType TypeCode { get; }
	}

	public sealed class ObjectIdentifier
	{
		readonly string m_Text;

		/// <summary>Dotted numbers, a leading dot allowed.</summary>
		public ObjectIdentifier(string text)
		{
			if (text == null) throw new ArgumentNullException("text");
			string t = text.TrimStart('.');
			uint n;
			if (t.Length == 0 || t.Split('.').Any(part => !uint.TryParse(part, out n))) throw new ArgumentException("not an OID: " + text, "text");
			m_Text = t;
		}

		public override string ToString() { return m_Text; }
	}

	public sealed class Integer32 : ISnmpData
	{
		readonly int m_Value;

		public Integer32(int value) { m_Value = value; }

		public SnmpType TypeCode { get { return SnmpType.Integer32; } }

		public int ToInt32() { return m_Value; }

		public override string ToString() { return m_Value.ToString(); }
	}

	public sealed class OctetString : ISnmpData
	{
		readonly byte[] m_Raw;

		public OctetString(string content) : this(Encoding.UTF8.GetBytes(content ?? string.Empty)) { }

		public OctetString(byte[] raw) { m_Raw = raw ?? new byte[0]; }

		public SnmpType TypeCode { get { return SnmpType.OctetString; } }

		public byte[] GetRaw() { return m_Raw; }

		public string ToString(Encoding encoding) { return encoding.GetString(m_Raw); }

		public override string ToString() { return ToString(Encoding.UTF8); }

		/// <summary>Upper-case hex, two digits a byte, no separators.</summary>
		public string ToHexString() { return string.Concat(m_Raw.Select(b => b.ToString("X2"))); }

		public override bool Equals(object obj)
		{
			var other = obj as OctetString;
			return other != null && m_Raw.SequenceEqual(other.m_Raw);
		}

		public override int GetHashCode() { return m_Raw.Aggregate(17, (h, b) => h * 31 + b); }

		public static bool operator ==(OctetString left, OctetString right) { return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right); }

		public static bool operator !=(OctetString left, OctetString right) { return !(left == right); }
	}

	public sealed class Variable
	{
		public Variable(ObjectIdentifier id) : this(id, null) { }

		public Variable(ObjectIdentifier id, ISnmpData data)
		{
			Id = id;
			Data = data;
		}

		public ObjectIdentifier Id { get; private set; }

		public ISnmpData Data { get; private set; }
	}

	/// <summary>Printer-MIB character sets (IANA MIBenum) by number.</summary>
	public static class CharacterCode
	{
		/// <summary>Encoding name of the MIBenum; null when unknown.</summary>
		public static string GetCharacterCodeName(int id)
		{
			switch (id)
			{
				case 3: return "us-ascii";
				case 4: return "iso-8859-1";
				case 17: return "shift_jis";
				case 18: return "euc-jp";
				case 38: return "euc-kr";
				case 106: return "utf-8";
				case 1013: return "utf-16BE";
				case 1015: return "utf-16";
				case 2025: return "gb2312";
				case 2026: return "big5";
				case 2252: return "windows-1252";
				default: return null;
			}
		}
	}
}
