// Stand-in for the SimpleJSON library (library not available): JSON.Parse reads JSON text with System.Text.Json
// into JSONNode trees. A node is indexed by key or position and converts to its string value; a missing key or
// position gives an empty node (Count 0, string null), so chains like node["a"]["b"] can be read safely. Empty
// text parses to null.
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		Dictionary<string, JSONNode> members;
		List<JSONNode> items;
		string value;

		public JSONNode this[string key]
		{
			get
			{
				JSONNode n;
				return members != null && members.TryGetValue(key, out n) ? n : new JSONNode();
			}
		}

		public JSONNode this[int index]
		{
			get { return items != null && index >= 0 && index < items.Count ? items[index] : new JSONNode(); }
		}

		public int Count
		{
			get { return members != null ? members.Count : items != null ? items.Count : 0; }
		}

		public bool AsBool
		{
			get { bool b; return bool.TryParse(value, out b) && b; }
		}

		public static implicit operator string(JSONNode node)
		{
			return node == null ? null : node.value;
		}

		internal static JSONNode From(JsonElement e)
		{
			JSONNode node = new JSONNode();
			switch (e.ValueKind)
			{
			case JsonValueKind.Object:
				node.members = new Dictionary<string, JSONNode>();
				foreach (JsonProperty p in e.EnumerateObject())
					node.members[p.Name] = From(p.Value);
				break;
			case JsonValueKind.Array:
				node.items = new List<JSONNode>();
				foreach (JsonElement item in e.EnumerateArray())
					node.items.Add(From(item));
				break;
			case JsonValueKind.String:
				node.value = e.GetString();
				break;
			case JsonValueKind.Null:
				break;
			default:
				node.value = e.GetRawText();
				break;
			}
			return node;
		}
	}

	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			if (string.IsNullOrEmpty(aJSON))
				return null;
			using (JsonDocument doc = JsonDocument.Parse(aJSON))
				return JSONNode.From(doc.RootElement);
		}
	}
}
