// Stand-in for the JSONObject reader: parses a text into a tree of JSONObjects (type, list, keys,
// str, n), handing on to System.Text.Json.
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject
{
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	public Type type = Type.NULL;
	public List<JSONObject> list = new List<JSONObject>();
	public ArrayList keys = new ArrayList();
	public string str = string.Empty;
	public float n;

	public JSONObject(string text, bool strict)
	{
		try
		{
			using (JsonDocument doc = JsonDocument.Parse(text)) Read(doc.RootElement);
		}
		catch (JsonException) { type = Type.NULL; }
	}

	JSONObject(JsonElement e) { Read(e); }

	void Read(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Object:
				type = Type.OBJECT;
				foreach (JsonProperty p in e.EnumerateObject()) { keys.Add(p.Name); list.Add(new JSONObject(p.Value)); }
				break;
			case JsonValueKind.Array:
				type = Type.ARRAY;
				foreach (JsonElement x in e.EnumerateArray()) list.Add(new JSONObject(x));
				break;
			case JsonValueKind.String: type = Type.STRING; str = e.GetString(); break;
			case JsonValueKind.Number: type = Type.NUMBER; n = e.GetSingle(); break;
			// True and false both give BOOL with nothing recording which, whereas the library's
			// JSONObject keeps the value in its b field.
			case JsonValueKind.True: case JsonValueKind.False: type = Type.BOOL; break;
		}
	}
}
