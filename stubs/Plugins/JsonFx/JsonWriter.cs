// Stand-in for JsonFx (JsonFx.Json.JsonWriter, the 1.x static API): writes an object graph as JSON text,
// handing the work on to Newtonsoft.Json.
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace JsonFx.Json
{
	public class JsonWriter
	{
		// As JsonFx writes: public fields and readable public properties by their names, dictionaries
		// as objects, arrays and lists as arrays, enums by name, on one line.
		private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
		{
			Converters = { new StringEnumConverter() },
			Formatting = Formatting.None,
		};

		public static string Serialize(object data)
		{
			return JsonConvert.SerializeObject(data, Settings);
		}
	}
}
