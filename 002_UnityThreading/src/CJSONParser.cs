using System.Collections.Generic;
using System.Text.Json;

/// <summary>
/// Reads the JSON the native plug-ins send.
/// </summary>
public static class CJSONParser
{
	/// <summary>
	/// An object becomes a Dictionary of its values as strings (numbers and other values as their
	/// JSON text), an array a List of its items, a string its text; null when the text is not JSON.
	/// </summary>
	public static object Deserialize(string json)
	{
		try
		{
			using (JsonDocument document = JsonDocument.Parse(json))
				return Convert(document.RootElement);
		}
		catch (JsonException)
		{
			return null;
		}
	}

	private static object Convert(JsonElement element)
	{
		switch (element.ValueKind)
		{
		case JsonValueKind.Object:
			Dictionary<string, string> values = new Dictionary<string, string>();
			foreach (JsonProperty property in element.EnumerateObject())
				values[property.Name] = property.Value.ValueKind == JsonValueKind.String ? property.Value.GetString() : property.Value.GetRawText();
			return values;
		case JsonValueKind.Array:
			List<object> items = new List<object>();
			foreach (JsonElement item in element.EnumerateArray())
				items.Add(Convert(item));
			return items;
		case JsonValueKind.String:
			return element.GetString();
		default:
			return element.GetRawText();
		}
	}
}
