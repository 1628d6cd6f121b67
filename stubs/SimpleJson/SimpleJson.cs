// Stand-in for the SimpleJson library (not served by any registry here): JsonObject, JsonArray and
// the text parser/writer. System.Text.Json does the low-level parsing and writing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace SimpleJson
{
    /// <summary>A JSON object: string keys, values as the parser gives them. ToString() is its JSON text.</summary>
    public class JsonObject : Dictionary<string, object>
    {
        public override string ToString() { return SimpleJson.SerializeObject(this); }
    }

    /// <summary>A JSON array. ToString() is its JSON text.</summary>
    public class JsonArray : List<object>
    {
        public override string ToString() { return SimpleJson.SerializeObject(this); }
    }

    public static class SimpleJson
    {
        /// <summary>Parses JSON text: JsonObject, JsonArray, string, long (integers), double, bool or null.</summary>
        public static object DeserializeObject(string json)
        {
            if (json == null) throw new ArgumentNullException(nameof(json));
            using (JsonDocument doc = JsonDocument.Parse(json))
                return ToValue(doc.RootElement);
        }

        /// <summary>JSON text of null, strings, numbers, bools, enums (as numbers), dictionaries and lists of those.</summary>
        public static string SerializeObject(object value)
        {
            var stream = new MemoryStream();
            using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                Write(w, value);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        private static object ToValue(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var obj = new JsonObject();
                    foreach (JsonProperty p in e.EnumerateObject()) obj[p.Name] = ToValue(p.Value);
                    return obj;
                case JsonValueKind.Array:
                    var arr = new JsonArray();
                    foreach (JsonElement item in e.EnumerateArray()) arr.Add(ToValue(item));
                    return arr;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                case JsonValueKind.Number:
                    long l;
                    if (e.GetRawText().IndexOfAny(new[] { '.', 'e', 'E' }) < 0 && e.TryGetInt64(out l)) return l;
                    return e.GetDouble();
                default: return null;
            }
        }

        private static void Write(Utf8JsonWriter w, object v)
        {
            if (v == null) { w.WriteNullValue(); return; }
            if (v is Enum) v = Convert.ChangeType(v, Enum.GetUnderlyingType(v.GetType()));
            switch (v)
            {
                case string s: w.WriteStringValue(s); return;
                case char c: w.WriteStringValue(c.ToString()); return;
                case bool b: w.WriteBooleanValue(b); return;
                case ulong u: w.WriteNumberValue(u); return;
                case sbyte _: case byte _: case short _: case ushort _: case int _: case uint _: case long _:
                    w.WriteNumberValue(Convert.ToInt64(v)); return;
                case float f: w.WriteNumberValue(f); return;
                case double d: w.WriteNumberValue(d); return;
                case decimal m: w.WriteNumberValue(m); return;
                case IDictionary dict:
                    w.WriteStartObject();
                    foreach (DictionaryEntry entry in dict)
                    {
                        w.WritePropertyName(Convert.ToString(entry.Key, System.Globalization.CultureInfo.InvariantCulture));
                        Write(w, entry.Value);
                    }
                    w.WriteEndObject();
                    return;
                case IEnumerable list:
                    w.WriteStartArray();
                    foreach (object item in list) Write(w, item);
                    w.WriteEndArray();
                    return;
                default:
                    throw new NotSupportedException("SimpleJson stand-in can't write a " + v.GetType().FullName);
            }
        }
    }
}
