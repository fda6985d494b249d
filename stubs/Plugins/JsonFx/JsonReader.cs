// Stand-in for JsonFx (JsonFx.Json.JsonReader, the 1.x static API): reads JSON text into the caller's
// type, handing the work on to Newtonsoft.Json.
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace JsonFx.Json
{
	public class JsonReader
	{
		// Each JSON member fills the public field or settable public property of that name; members the
		// type lacks are skipped, and a null leaves the member at its default; arrays fill arrays and lists,
		// objects fill dictionaries and classes, enums are read by name or number.
		private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
		{
			Converters = { new StringEnumConverter() },
			NullValueHandling = NullValueHandling.Ignore,
		};

		// An empty text gives the type's default.
		public static T Deserialize<T>(string value)
		{
			return JsonConvert.DeserializeObject<T>(value, Settings);
		}
	}
}
