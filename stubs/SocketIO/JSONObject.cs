// Stand-in for UnitySocketIO's JSONObject (the JSON value the SocketIO component sends and receives),
// over System.Text.Json. Only the members the game's scripts use.
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace SocketIO
{
    public class JSONObject
    {
        static readonly JsonSerializerOptions Text = new JsonSerializerOptions
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        // The value; null stands for JSON null.
        internal readonly JsonNode Node;

        internal JSONObject(JsonNode node)
        {
            Node = node;
        }

        // An empty object.
        public JSONObject() : this(new JsonObject())
        {
        }

        // An object of string values.
        public JSONObject(Dictionary<string, string> dic) : this(new JsonObject())
        {
            foreach (KeyValuePair<string, string> kv in dic)
                Node[kv.Key] = kv.Value;
        }

        // Parses JSON text; an empty text gives an empty object.
        public static JSONObject Create(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
                return new JSONObject();
            return new JSONObject(JsonNode.Parse(json));
        }

        // A field of an object; null when missing (or this is not an object).
        public JSONObject this[string key]
        {
            get
            {
                if (Node is JsonObject obj && obj.TryGetPropertyValue(key, out JsonNode child))
                    return new JSONObject(child);
                return null;
            }
        }

        // An element of an array; null when out of range (or this is not an array).
        public JSONObject this[int index]
        {
            get
            {
                if (Node is JsonArray arr && index >= 0 && index < arr.Count)
                    return new JSONObject(arr[index]);
                return null;
            }
        }

        public JSONObject GetField(string name)
        {
            return this[name];
        }

        // A string value's text; null for any other kind of value.
        public string str
        {
            get
            {
                if (Node is JsonValue v && v.TryGetValue(out string s))
                    return s;
                return null;
            }
        }

        // JSON text.
        public override string ToString()
        {
            return Node == null ? "null" : Node.ToJsonString(Text);
        }
    }
}
