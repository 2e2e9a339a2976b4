// Stand-in for LitJson (not served by NuGet): JsonMapper.ToObject and JsonData, handing on to System.Text.Json.
using System.Linq;
using System.Text.Json;

namespace LitJson
{
	public class JsonMapper
	{
		public static JsonData ToObject (string json)
		{
			return new JsonData (JsonDocument.Parse (json).RootElement);
		}
	}

	public class JsonData
	{
		readonly JsonElement element;

		internal JsonData (JsonElement element)
		{
			this.element = element;
		}

		public JsonData this [string name] {
			get { return new JsonData (element.GetProperty (name)); }
		}

		public JsonData this [int index] {
			get { return new JsonData (element [index]); }
		}

		public int Count {
			get { return element.ValueKind == JsonValueKind.Array ? element.GetArrayLength () : element.EnumerateObject ().Count (); }
		}

		// the plain value: a string without its quotes, a number as written
		public override string ToString ()
		{
			return element.ValueKind == JsonValueKind.String ? element.GetString () : element.GetRawText ();
		}
	}
}
