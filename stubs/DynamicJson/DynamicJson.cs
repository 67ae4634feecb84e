// Stand-in for Codeplex.Data.DynamicJson (the DynamicJson library, not served), over Newtonsoft.Json 13.
// Only the members the agent calls: Parse, Serialize, IsDefined, IsArray, Delete, Deserialize<T>,
// ToString (compact JSON), GetDynamicMemberNames, member and indexer access (a missing member fails),
// foreach over arrays. Objects and arrays come back as DynamicJson; leaves as string, double, bool
// or null. Dates are not parsed (DateParseHandling.None), so they stay strings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Codeplex.Data
{
	public class DynamicJson : DynamicObject
	{
		readonly JToken token;

		/// <summary>
		/// The constructor is private and there is no TrySetMember, so unlike DynamicJson an empty
		/// object cannot be built with new, and setting a member throws, because the base gives
		/// false.
		/// </summary>
		DynamicJson(JToken token)
		{
			this.token = token;
		}

		public static dynamic Parse(string json)
		{
			using (var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
			{
				JToken t = JToken.ReadFrom(reader);
				return ToValue(t);
			}
		}

		public static string Serialize(object obj)
		{
			return JsonConvert.SerializeObject(obj);
		}

		static object ToValue(JToken t)
		{
			switch (t.Type)
			{
				case JTokenType.Object:
				case JTokenType.Array:
					return new DynamicJson(t);
				case JTokenType.Integer:
				case JTokenType.Float:
					return t.Value<double>();
				case JTokenType.Boolean:
					return t.Value<bool>();
				case JTokenType.Null:
				case JTokenType.Undefined:
					return null;
				default:
					return t.Value<string>();
			}
		}

		public bool IsArray { get { return token is JArray; } }

		public bool IsDefined(string name)
		{
			var o = token as JObject;
			return o != null && o.Property(name) != null;
		}

		public bool Delete(string name)
		{
			var o = token as JObject;
			return o != null && o.Remove(name);
		}

		public T Deserialize<T>()
		{
			return token.ToObject<T>();
		}

		public override string ToString()
		{
			return token.ToString(Formatting.None);
		}

		public override IEnumerable<string> GetDynamicMemberNames()
		{
			var o = token as JObject;
			if (o != null) return o.Properties().Select(p => p.Name);
			return Enumerable.Range(0, ((JArray)token).Count).Select(i => i.ToString());
		}

		public override bool TryGetMember(GetMemberBinder binder, out object result)
		{
			return TryGet(binder.Name, out result);
		}

		public override bool TryGetIndex(GetIndexBinder binder, object[] indexes, out object result)
		{
			object index = indexes[0];
			var a = token as JArray;
			if (a != null && index is int)
			{
				int i = (int)index;
				result = i >= 0 && i < a.Count ? ToValue(a[i]) : null;
				return i >= 0 && i < a.Count;
			}
			return TryGet(index as string, out result);
		}

		bool TryGet(string name, out object result)
		{
			result = null;
			var o = token as JObject;
			JProperty p = (o == null || name == null) ? null : o.Property(name);
			if (p == null) return false;
			result = ToValue(p.Value);
			return true;
		}

		public override bool TryConvert(ConvertBinder binder, out object result)
		{
			if (binder.Type == typeof(IEnumerable) || binder.Type == typeof(IEnumerable<object>) || binder.Type == typeof(object[]))
			{
				var values = token.Children().Select(c => c is JProperty ? ToValue(((JProperty)c).Value) : ToValue(c)).ToArray();
				result = values;
				return true;
			}
			// Any other target, such as a class type, goes to the base, which gives false, so the
			// cast throws. DynamicJson instead deserializes into such types.
			return base.TryConvert(binder, out result);
		}
	}
}
