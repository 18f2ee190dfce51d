// Small working replacement for SimpleJSON (not served by NuGet): Parse and the node reads that
// src/ uses, handed on to System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON) => new JSONNode(JsonDocument.Parse(aJSON).RootElement);
    }

    public class JSONNode
    {
        readonly JsonElement element;

        internal JSONNode(JsonElement element) { this.element = element; }

        public JSONNode this[string aKey] => new JSONNode(element.GetProperty(aKey));
        public JSONNode this[int aIndex] => new JSONNode(element[aIndex]);
        public int Count => element.GetArrayLength();
        public string Value => element.ValueKind == JsonValueKind.String ? element.GetString() : element.GetRawText();
        public int AsInt => int.Parse(Value);
    }
}
