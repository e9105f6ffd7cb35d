// Stand-in for the JSONNode (SimpleJSON-style) that the game's Data.cs parses with under `using LitJson;`,
// built over System.Text.Json. Indexing a missing member or item never throws: it gives an empty node,
// whose own members are empty too and whose text is null (a["x"]["y"] on a missing "x" is null).
using System.Collections.Generic;
using System.Text.Json;

namespace LitJson
{
	public class JSONNode
	{
		private static readonly JSONNode Missing = new JSONNode();

		private readonly string _text;                   // a string, number or bool value's text; null otherwise
		private readonly List<JSONNode> _items;           // an array's items, or an object's values in order
		private readonly Dictionary<string, JSONNode> _members; // an object's members by key

		private JSONNode()
		{
		}

		private JSONNode(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					_items = new List<JSONNode>();
					_members = new Dictionary<string, JSONNode>();
					foreach (JsonProperty p in e.EnumerateObject())
					{
						var child = new JSONNode(p.Value);
						_items.Add(child);
						_members[p.Name] = child;
					}
					break;
				case JsonValueKind.Array:
					_items = new List<JSONNode>();
					foreach (JsonElement item in e.EnumerateArray())
						_items.Add(new JSONNode(item));
					break;
				case JsonValueKind.String:
					_text = e.GetString();
					break;
				case JsonValueKind.Number:
					_text = e.GetRawText();
					break;
				case JsonValueKind.True:
				case JsonValueKind.False:
					_text = e.GetRawText();
					break;
			}
		}

		/// <summary>Parses a JSON text (throws on malformed JSON, as the original does).</summary>
		public static JSONNode Parse(string json)
		{
			using (JsonDocument doc = JsonDocument.Parse(json))
				return new JSONNode(doc.RootElement);
		}

		/// <summary>The i-th item of an array or the i-th member value of an object; an empty node when there is none.</summary>
		public JSONNode this[int i]
		{
			get { return _items != null && i >= 0 && i < _items.Count ? _items[i] : Missing; }
		}

		/// <summary>The member of an object by key; an empty node when there is none.</summary>
		public JSONNode this[string key]
		{
			get
			{
				JSONNode child;
				return _members != null && key != null && _members.TryGetValue(key, out child) ? child : Missing;
			}
		}

		/// <summary>Items of an array or members of an object; 0 for any other node.</summary>
		public int Count
		{
			get { return _items == null ? 0 : _items.Count; }
		}

		/// <summary>A string or number (or bool) value as its text; null for a missing node, null, array or object.</summary>
		public static implicit operator string(JSONNode node)
		{
			return node == null ? null : node._text;
		}

		public override string ToString()
		{
			return _text ?? "";
		}
	}
}
