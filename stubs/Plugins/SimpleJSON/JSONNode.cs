// Stand-in for SimpleJSON (SimpleJSON.JSONNode): a node of a parsed JSON tree, read by key or index,
// handing the parsing and writing on to Newtonsoft.Json.
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
	public class JSONNode
	{
		// null for a key or index the tree does not hold: such a node reads as empty.
		private readonly JToken token;

		private JSONNode(JToken token)
		{
			this.token = token;
		}

		public static JSONNode Parse(string json)
		{
			return new JSONNode(JToken.Parse(json));
		}

		public JSONNode this[string key]
		{
			get
			{
				JObject obj = token as JObject;
				return new JSONNode(obj != null ? obj[key] : null);
			}
		}

		public JSONNode this[int index]
		{
			get
			{
				JArray array = token as JArray;
				return new JSONNode(array != null && index >= 0 && index < array.Count ? array[index] : null);
			}
		}

		// Members of an object or elements of an array; 0 for a plain value or a missing node.
		public int Count
		{
			get
			{
				JContainer container = token as JContainer;
				return container != null ? container.Count : 0;
			}
		}

		// The text of a plain value, unquoted; empty for a missing node or null.
		public string Value
		{
			get
			{
				JValue value = token as JValue;
				if (value == null)
					return token == null ? string.Empty : token.ToString(Formatting.None);
				if (value.Value == null)
					return string.Empty;
				if (value.Type == JTokenType.Boolean)
					return (bool)value.Value ? "true" : "false";
				return System.Convert.ToString(value.Value, CultureInfo.InvariantCulture);
			}
		}

		// The value as a number (a number or a numeric string); 0 when it is none.
		public int AsInt
		{
			get
			{
				double number;
				if (double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
					return (int)number;
				return 0;
			}
		}

		// The node as JSON text, so string values come quoted; empty for a missing node.
		public override string ToString()
		{
			return token == null ? string.Empty : token.ToString(Formatting.None);
		}

		public static implicit operator string(JSONNode node)
		{
			return node == null ? null : node.Value;
		}
	}
}
