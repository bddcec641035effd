// Stand-in for the MiniJSONs helper, handing on to Newtonsoft.Json: objects come back as
// Dictionary<string, object>, arrays as List<object>, whole numbers as long; enums are written as
// their numbers; text that is not JSON gives null.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MiniJSONs
{
	public static class Json
	{
		public static string Serialize(object obj)
		{
			return JsonConvert.SerializeObject(obj);
		}

		public static object Deserialize(string json)
		{
			if (json == null)
			{
				return null;
			}
			try
			{
				using (JsonTextReader reader = new JsonTextReader(new StringReader(json)))
				{
					reader.DateParseHandling = DateParseHandling.None;
					JToken token = JToken.ReadFrom(reader);
					return reader.Read() ? null : ToObject(token);
				}
			}
			catch (JsonReaderException)
			{
				return null;
			}
		}

		private static object ToObject(JToken token)
		{
			if (token is JObject)
			{
				Dictionary<string, object> dic = new Dictionary<string, object>();
				foreach (JProperty property in ((JObject)token).Properties())
				{
					dic[property.Name] = ToObject(property.Value);
				}
				return dic;
			}
			if (token is JArray)
			{
				List<object> list = new List<object>();
				foreach (JToken item in (JArray)token)
				{
					list.Add(ToObject(item));
				}
				return list;
			}
			return ((JValue)token).Value;
		}
	}
}
