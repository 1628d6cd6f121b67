// Stand-in for the CodeTitans.JSon library (not served by any registry here): the reflection reader
// that fills a typed object from JSON text through its [JSonMember] fields and properties.
// System.Text.Json does the low-level parsing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.Json;

namespace CodeTitans.JSon.Reflection
{
    public static class JSonReader
    {
        private sealed class Member
        {
            public string Key;
            public bool ThrowWhenMissing;
            public MemberInfo Info;
            public Type Type;
        }

        private static readonly Dictionary<Type, List<Member>> Cache = new Dictionary<Type, List<Member>>();
        private static readonly JsonDocumentOptions Options = new JsonDocumentOptions
        {
            AllowTrailingCommas = true,
            CommentHandling = JsonCommentHandling.Skip,
        };

        public static T Read<T>(string json)
        {
            return (T)Read(json, typeof(T));
        }

        public static object Read(string json, Type type)
        {
            if (json == null) throw new ArgumentNullException(nameof(json));
            if (type == null) throw new ArgumentNullException(nameof(type));
            using (JsonDocument doc = JsonDocument.Parse(json, Options))
                return Convert(doc.RootElement, type, type.Name);
        }

        private static object Convert(JsonElement e, Type type, string where)
        {
            if (e.ValueKind == JsonValueKind.Null || e.ValueKind == JsonValueKind.Undefined)
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            Type under = Nullable.GetUnderlyingType(type);
            if (under != null) type = under;

            if (type == typeof(string))
                return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
            if (type == typeof(bool))
            {
                if (e.ValueKind == JsonValueKind.True) return true;
                if (e.ValueKind == JsonValueKind.False) return false;
                string s = Scalar(e, type, where);
                double d;
                if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d != 0;
                bool b;
                if (bool.TryParse(s, out b)) return b;
                throw Bad(e, type, where);
            }
            if (type.IsEnum)
            {
                string s = Scalar(e, type, where);
                try { return Enum.ToObject(type, ToNumber(s, Enum.GetUnderlyingType(type))); }
                catch (Exception) { }
                try { return Enum.Parse(type, s, true); }
                catch (Exception) { throw Bad(e, type, where); }
            }
            if (type.IsPrimitive || type == typeof(decimal))
            {
                string s = Scalar(e, type, where);
                try { return ToNumber(s, type); }
                catch (Exception) { throw Bad(e, type, where); }
            }
            if (type.IsArray)
            {
                Type elem = type.GetElementType();
                List<object> items = ReadItems(e, type, elem, where);
                Array arr = Array.CreateInstance(elem, items.Count);
                for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
                return arr;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in ReadItems(e, type, type.GetGenericArguments()[0], where)) list.Add(item);
                return list;
            }
            if (e.ValueKind != JsonValueKind.Object || type.IsAbstract || type.IsInterface) throw Bad(e, type, where);
            object obj = Activator.CreateInstance(type, nonPublic: true);
            Fill(obj, e);
            return obj;
        }

        private static void Fill(object obj, JsonElement e)
        {
            Type type = obj.GetType();
            foreach (Member m in MembersOf(type))
            {
                JsonElement value;
                if (!e.TryGetProperty(m.Key, out value))
                {
                    if (m.ThrowWhenMissing)
                        throw new FormatException("JSON text has no \"" + m.Key + "\" for member " + m.Info.Name + " of " + type.FullName);
                    continue;
                }
                object v = Convert(value, m.Type, type.FullName + "." + m.Info.Name);
                FieldInfo f = m.Info as FieldInfo;
                if (f != null) f.SetValue(obj, v);
                else ((PropertyInfo)m.Info).SetValue(obj, v);
            }
        }

        private static List<Member> MembersOf(Type type)
        {
            lock (Cache)
            {
                List<Member> list;
                if (Cache.TryGetValue(type, out list)) return list;
                list = new List<Member>();
                var seen = new HashSet<string>();
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    var members = new List<MemberInfo>(t.GetFields(flags));
                    foreach (PropertyInfo p in t.GetProperties(flags))
                        if (p.GetSetMethod(true) != null && p.GetIndexParameters().Length == 0) members.Add(p);
                    foreach (MemberInfo mi in members)
                    {
                        var attr = mi.GetCustomAttribute<JSonMemberAttribute>();
                        if (attr == null || mi.IsDefined(typeof(JSonIgnoreAttribute))) continue;
                        if (!seen.Add(mi.Name)) continue; // a derived class's member hides the base one
                        list.Add(new Member
                        {
                            Key = mi.Name,
                            ThrowWhenMissing = attr.IsRequired || !attr.SuppressThrowWhenMissing,
                            Info = mi,
                            Type = mi is FieldInfo ? ((FieldInfo)mi).FieldType : ((PropertyInfo)mi).PropertyType,
                        });
                    }
                }
                Cache[type] = list;
                return list;
            }
        }

        private static List<object> ReadItems(JsonElement e, Type type, Type elem, string where)
        {
            if (e.ValueKind != JsonValueKind.Array) throw Bad(e, type, where);
            var items = new List<object>();
            int i = 0;
            foreach (JsonElement item in e.EnumerateArray()) items.Add(Convert(item, elem, where + "[" + i++ + "]"));
            return items;
        }

        private static string Scalar(JsonElement e, Type type, string where)
        {
            if (e.ValueKind == JsonValueKind.String) return e.GetString().Trim();
            if (e.ValueKind == JsonValueKind.Number) return e.GetRawText();
            if (e.ValueKind == JsonValueKind.True) return "1";
            if (e.ValueKind == JsonValueKind.False) return "0";
            throw Bad(e, type, where);
        }

        private static object ToNumber(string s, Type type)
        {
            if (type == typeof(float) || type == typeof(double))
                return System.Convert.ChangeType(double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
            long l;
            if (type != typeof(ulong) && long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
                return System.Convert.ChangeType(l, type, CultureInfo.InvariantCulture);
            return System.Convert.ChangeType(decimal.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
        }

        private static FormatException Bad(JsonElement e, Type type, string where)
        {
            string text = e.GetRawText();
            if (text.Length > 60) text = text.Substring(0, 60) + "...";
            return new FormatException("JSON value " + text + " can't be read as " + type.Name + " for " + where);
        }
    }
}
