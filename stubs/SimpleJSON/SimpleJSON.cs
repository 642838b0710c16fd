// Small working replacement for the SimpleJSON library: parsing is handed on to System.Text.Json;
// a value reads as its text (a number as its digits) and a missing key gives null.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        readonly string value;
        readonly Dictionary<string, JSONNode> members;

        protected JSONNode(string value, Dictionary<string, JSONNode> members)
        {
            this.value = value;
            this.members = members;
        }

        public static JSONNode Parse(string json)
        {
            using (JsonDocument document = JsonDocument.Parse(json)) return From(document.RootElement);
        }

        static JSONNode From(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: return new JSONNode(null, e.EnumerateObject().ToDictionary(p => p.Name, p => From(p.Value)));
                case JsonValueKind.Array: return new JSONArray(e.EnumerateArray().Select(From).ToList());
                case JsonValueKind.String: return new JSONNode(e.GetString(), null);
                case JsonValueKind.Null: return null;
                default: return new JSONNode(e.GetRawText(), null);
            }
        }

        public virtual JSONNode this[string key]
        {
            get { return members != null && members.TryGetValue(key, out JSONNode node) ? node : null; }
        }

        public virtual JSONNode this[int index] { get { return null; } }
        public virtual int Count { get { return members == null ? 0 : members.Count; } }
        public JSONArray AsArray { get { return this as JSONArray; } }

        public static implicit operator string(JSONNode node) { return node == null ? null : node.value; }

        public override string ToString() { return value; }
    }

    public class JSONArray : JSONNode
    {
        readonly List<JSONNode> items;

        internal JSONArray(List<JSONNode> items) : base(null, null) { this.items = items; }

        public override JSONNode this[int index] { get { return items[index]; } }
        public override int Count { get { return items.Count; } }
    }
}
