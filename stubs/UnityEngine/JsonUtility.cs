// Stand-in for Unity's JsonUtility (and the ISerializationCallbackReceiver interface), following
// the engine's serialization rules:
// - written: instance fields that are public or marked [SerializeField], not [NonSerialized],
//   not static, const or readonly, of the object and of its base classes (base first; engine and
//   .NET base classes such as MonoBehaviour or Dictionary contribute nothing);
// - field types: bool, integer types, float, double, char (as a number), string (null -> ""),
//   enums (as their number), the engine's structs (Vector2, Vector3, Color, ... as {"x":..,"y":..}),
//   [Serializable] classes and structs (by value, nested up to 10 deep; null -> a new instance),
//   T[] and List<T> of those (null -> []). Not written: properties, Dictionary, interfaces,
//   abstract types, object, nested collections, UnityEngine.Object references;
// - reading sets the fields named in the JSON (others keep their values), replaces lists and
//   arrays, and leaves no null nested serializable object, list or array behind;
// - ISerializationCallbackReceiver.OnBeforeSerialize runs on each object before it is written,
//   OnAfterDeserialize after its fields were read (nested objects first).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Lets a type prepare its serialized fields (OnBeforeSerialize) and rebuild itself from them (OnAfterDeserialize).</summary>
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }

    /// <summary>JSON of an object's serialized fields.</summary>
    public static class JsonUtility
    {
        private const int MaxDepth = 10;

        private static readonly Dictionary<Type, FieldInfo[]> _Dict_Fields = new Dictionary<Type, FieldInfo[]>();

        public static string ToJson(object obj) => ToJson(obj, false);

        /// <summary>The object's serialized fields as JSON ("" for null).</summary>
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
            {
                return "";
            }
            var type = obj.GetType();
            if (!IsObjectLike(type))
            {
                return "{}";
            }
            var options = new JsonWriterOptions
            {
                Indented = prettyPrint,
                IndentSize = 4,
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
                SkipValidation = true,
            };
            using (var ms = new MemoryStream())
            {
                using (var w = new Utf8JsonWriter(ms, options))
                {
                    WriteObject(w, type, obj, 0);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        public static T FromJson<T>(string json)
        {
            object o = FromJson(json, typeof(T));
            return o == null ? default : (T)o;
        }

        /// <summary>A new object of that type with the fields the JSON names (null for empty text).</summary>
        public static object FromJson(string json, Type type)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }
            if (typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                throw new ArgumentException($"Cannot deserialize JSON to new instances of type '{type.Name}.'");
            }
            if (!IsObjectLike(type))
            {
                throw new ArgumentException("JSON must represent an object type.");
            }
            using (var doc = Parse(json))
            {
                object target = Create(type);
                return ReadObject(doc.RootElement, type, target, 0);
            }
        }

        /// <summary>Reads the fields the JSON names into an existing object (also a MonoBehaviour or ScriptableObject).</summary>
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (objectToOverwrite == null) throw new ArgumentNullException(nameof(objectToOverwrite));
            if (string.IsNullOrWhiteSpace(json))
            {
                return;
            }
            var type = objectToOverwrite.GetType();
            if (type.IsValueType)
            {
                throw new ArgumentException("Cannot overwrite a boxed struct; use FromJson.");
            }
            using (var doc = Parse(json))
            {
                ReadObject(doc.RootElement, type, objectToOverwrite, 0);
            }
        }

        private static JsonDocument Parse(string json)
        {
            try
            {
                var doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true });
                if (doc.RootElement.ValueKind != JsonValueKind.Object)
                {
                    doc.Dispose();
                    throw new ArgumentException("JSON must represent an object type.");
                }
                return doc;
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }

        #region types and fields

        private static readonly Assembly _EngineAssembly = typeof(JsonUtility).Assembly;

        private static bool IsSystemType(Type t)
        {
            var asm = t.Assembly;
            if (asm == typeof(object).Assembly) return true;
            var n = asm.GetName().Name ?? "";
            return n == "System" || n.StartsWith("System.") || n == "mscorlib" || n == "netstandard";
        }

        private static bool IsEngineStruct(Type t)
        {
            return t.IsValueType && !t.IsEnum && !t.IsPrimitive && t.Assembly == _EngineAssembly;
        }

        private static bool IsPrimitiveLike(Type t)
        {
            return t.IsPrimitive || t == typeof(string) || t.IsEnum || t == typeof(decimal);
        }

        /// <summary>A type written as a JSON object (top level: any class or struct that is not a collection or primitive).</summary>
        private static bool IsObjectLike(Type t)
        {
            if (IsPrimitiveLike(t) || t.IsArray || t.IsInterface || t.IsAbstract) return false;
            if (typeof(IEnumerable).IsAssignableFrom(t) && IsSystemType(t)) return false;
            return true;
        }

        private static bool IsList(Type t, out Type element)
        {
            element = null;
            if (t.IsArray)
            {
                if (t.GetArrayRank() != 1) return false;
                element = t.GetElementType();
                return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                element = t.GetGenericArguments()[0];
                return true;
            }
            return false;
        }

        /// <summary>A [Serializable] class or struct of the game (not abstract, not an engine object).</summary>
        private static bool IsSerializableObject(Type t)
        {
            if (IsPrimitiveLike(t) || t.IsInterface || t.IsAbstract || t.IsArray || t.IsPointer) return false;
            if (t.ContainsGenericParameters) return false;
            if (typeof(UnityEngine.Object).IsAssignableFrom(t)) return false;
            if (IsSystemType(t) || t.Assembly == _EngineAssembly) return false;
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        private static bool IsSupportedElement(Type t)
        {
            return IsPrimitiveLike(t) || IsEngineStruct(t) || IsSerializableObject(t);
        }

        private static bool IsSupportedField(Type t)
        {
            if (IsList(t, out var element))
            {
                return IsSupportedElement(element);
            }
            return IsSupportedElement(t);
        }

        private static bool HasAttribute(FieldInfo f, string name)
        {
            foreach (var a in f.GetCustomAttributes(false))
            {
                if (a.GetType().Name == name) return true;
            }
            return false;
        }

        /// <summary>The serialized fields of a type, base class first.</summary>
        private static FieldInfo[] Fields(Type type)
        {
            lock (_Dict_Fields)
            {
                if (_Dict_Fields.TryGetValue(type, out var cached)) return cached;
            }
            var list = new List<FieldInfo>();
            if (IsEngineStruct(type))
            {
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    if (IsSupportedField(f.FieldType)) list.Add(f);
                }
            }
            else
            {
                var chain = new List<Type>();
                for (var t = type; t != null && t != typeof(object) && t != typeof(ValueType)
                    && !IsSystemType(t) && t.Assembly != _EngineAssembly; t = t.BaseType)
                {
                    chain.Add(t);
                }
                chain.Reverse();
                foreach (var t in chain)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                        if (!f.IsPublic && !HasAttribute(f, "SerializeField")) continue;
                        if (!IsSupportedField(f.FieldType)) continue;
                        list.Add(f);
                    }
                }
            }
            var result = list.ToArray();
            lock (_Dict_Fields)
            {
                _Dict_Fields[type] = result;
            }
            return result;
        }

        private static object Create(Type t)
        {
            if (t.IsValueType) return Activator.CreateInstance(t);
            try
            {
                return Activator.CreateInstance(t, true);
            }
            catch (MissingMethodException)
            {
                return RuntimeHelpers.GetUninitializedObject(t);
            }
        }

        #endregion

        #region writing

        private static void WriteObject(Utf8JsonWriter w, Type type, object obj, int depth)
        {
            if (obj is ISerializationCallbackReceiver r)
            {
                r.OnBeforeSerialize();
            }
            w.WriteStartObject();
            foreach (var f in Fields(type))
            {
                var ft = f.FieldType;
                bool nested = IsSerializableObject(ft) || (IsList(ft, out var el) && IsSerializableObject(el));
                if (nested && depth >= MaxDepth) continue;
                w.WritePropertyName(f.Name);
                WriteValue(w, ft, f.GetValue(obj), depth + 1);
            }
            w.WriteEndObject();
        }

        private static void WriteValue(Utf8JsonWriter w, Type t, object v, int depth)
        {
            if (t == typeof(string))
            {
                w.WriteStringValue((string)v ?? "");
                return;
            }
            if (t.IsEnum)
            {
                var u = Enum.GetUnderlyingType(t);
                if (u == typeof(ulong)) w.WriteNumberValue(Convert.ToUInt64(v, CultureInfo.InvariantCulture));
                else w.WriteNumberValue(Convert.ToInt64(v, CultureInfo.InvariantCulture));
                return;
            }
            if (t == typeof(bool)) { w.WriteBooleanValue((bool)v); return; }
            if (t == typeof(float)) { WriteFloat(w, (float)v); return; }
            if (t == typeof(double)) { WriteDouble(w, (double)v); return; }
            if (t == typeof(decimal)) { w.WriteNumberValue((decimal)v); return; }
            if (t == typeof(char)) { w.WriteNumberValue((int)(char)v); return; }
            if (t == typeof(ulong)) { w.WriteNumberValue((ulong)v); return; }
            if (t.IsPrimitive) { w.WriteNumberValue(Convert.ToInt64(v, CultureInfo.InvariantCulture)); return; }
            if (IsList(t, out var element))
            {
                w.WriteStartArray();
                if (v is IList list)
                {
                    foreach (var item in list)
                    {
                        WriteValue(w, element, item, depth);
                    }
                }
                w.WriteEndArray();
                return;
            }
            WriteObject(w, t, v ?? Create(t), depth);
        }

        private static void WriteFloat(Utf8JsonWriter w, float f)
        {
            if (float.IsNaN(f) || float.IsInfinity(f)) w.WriteStringValue(f.ToString(CultureInfo.InvariantCulture));
            else w.WriteNumberValue(f);
        }

        private static void WriteDouble(Utf8JsonWriter w, double d)
        {
            if (double.IsNaN(d) || double.IsInfinity(d)) w.WriteStringValue(d.ToString(CultureInfo.InvariantCulture));
            else w.WriteNumberValue(d);
        }

        #endregion

        #region reading

        /// <summary>Reads the named fields into target (returned, boxed for structs), then fills nulls and calls OnAfterDeserialize.</summary>
        private static object ReadObject(JsonElement e, Type type, object target, int depth)
        {
            var fields = Fields(type);
            if (e.ValueKind == JsonValueKind.Object)
            {
                foreach (var p in e.EnumerateObject())
                {
                    FieldInfo f = null;
                    foreach (var candidate in fields)
                    {
                        if (candidate.Name == p.Name)
                        {
                            f = candidate;
                            break;
                        }
                    }
                    if (f == null) continue;
                    if (TryRead(p.Value, f.FieldType, f.GetValue(target), depth + 1, out var value))
                    {
                        f.SetValue(target, value);
                    }
                }
            }
            FillNulls(type, target, depth);
            if (target is ISerializationCallbackReceiver r)
            {
                r.OnAfterDeserialize();
            }
            return target;
        }

        /// <summary>Nested serializable objects, lists and arrays are never left null.</summary>
        private static void FillNulls(Type type, object target, int depth)
        {
            if (IsEngineStruct(type)) return;
            foreach (var f in Fields(type))
            {
                var ft = f.FieldType;
                if (ft.IsValueType || ft == typeof(string) || f.GetValue(target) != null) continue;
                if (IsList(ft, out var element))
                {
                    f.SetValue(target, ft.IsArray ? Array.CreateInstance(element, 0) : Create(ft));
                }
                else if (IsSerializableObject(ft) && depth < MaxDepth)
                {
                    var inst = Create(ft);
                    FillNulls(ft, inst, depth + 1);
                    f.SetValue(target, inst);
                }
            }
        }

        private static bool TryRead(JsonElement e, Type t, object existing, int depth, out object value)
        {
            value = null;
            try
            {
                if (t == typeof(string))
                {
                    switch (e.ValueKind)
                    {
                        case JsonValueKind.String: value = e.GetString(); return true;
                        case JsonValueKind.Null: value = null; return true;
                        case JsonValueKind.Number: value = e.GetRawText(); return true;
                        case JsonValueKind.True: value = "true"; return true;
                        case JsonValueKind.False: value = "false"; return true;
                        default: return false;
                    }
                }
                if (t.IsEnum)
                {
                    if (e.ValueKind == JsonValueKind.Number)
                    {
                        value = Enum.ToObject(t, e.TryGetInt64(out var l) ? l : (long)e.GetDouble());
                        return true;
                    }
                    if (e.ValueKind == JsonValueKind.String && Enum.TryParse(t, e.GetString(), true, out var named))
                    {
                        value = named;
                        return true;
                    }
                    return false;
                }
                if (t == typeof(bool))
                {
                    if (e.ValueKind == JsonValueKind.True || e.ValueKind == JsonValueKind.False) { value = e.GetBoolean(); return true; }
                    if (e.ValueKind == JsonValueKind.Number) { value = e.GetDouble() != 0; return true; }
                    return false;
                }
                if (t == typeof(char))
                {
                    if (e.ValueKind == JsonValueKind.Number) { value = (char)e.GetInt32(); return true; }
                    if (e.ValueKind == JsonValueKind.String && e.GetString().Length == 1) { value = e.GetString()[0]; return true; }
                    return false;
                }
                if (t.IsPrimitive || t == typeof(decimal))
                {
                    double d;
                    if (e.ValueKind == JsonValueKind.Number) d = e.GetDouble();
                    else if (e.ValueKind == JsonValueKind.String && double.TryParse(e.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out var parsed)) d = parsed;
                    else if (e.ValueKind == JsonValueKind.True) d = 1;
                    else if (e.ValueKind == JsonValueKind.False) d = 0;
                    else return false;
                    if (t == typeof(float)) value = (float)d;
                    else if (t == typeof(double)) value = d;
                    else if (t == typeof(decimal)) value = (decimal)d;
                    else if (t == typeof(long) && e.ValueKind == JsonValueKind.Number && e.TryGetInt64(out var l)) value = l;
                    else if (t == typeof(ulong) && e.ValueKind == JsonValueKind.Number && e.TryGetUInt64(out var ul)) value = ul;
                    else value = Convert.ChangeType(Math.Round(d), t, CultureInfo.InvariantCulture);
                    return true;
                }
                if (IsList(t, out var element))
                {
                    var items = new List<object>();
                    if (e.ValueKind == JsonValueKind.Array)
                    {
                        foreach (var item in e.EnumerateArray())
                        {
                            items.Add(TryRead(item, element, null, depth, out var iv) ? iv : DefaultOf(element, depth));
                        }
                    }
                    else if (e.ValueKind != JsonValueKind.Null)
                    {
                        return false;
                    }
                    if (t.IsArray)
                    {
                        var arr = Array.CreateInstance(element, items.Count);
                        for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
                        value = arr;
                    }
                    else
                    {
                        var list = (IList)Create(t);
                        foreach (var item in items) list.Add(item);
                        value = list;
                    }
                    return true;
                }
                if (e.ValueKind != JsonValueKind.Object)
                {
                    return false;
                }
                if (depth > MaxDepth + 1)
                {
                    return false;
                }
                var target = existing ?? Create(t);
                value = ReadObject(e, t, target, depth);
                return true;
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is FormatException || ex is OverflowException || ex is ArgumentException)
            {
                return false;
            }
        }

        private static object DefaultOf(Type t, int depth)
        {
            if (t == typeof(string)) return "";
            if (t.IsValueType) return Activator.CreateInstance(t);
            if (IsSerializableObject(t))
            {
                var inst = Create(t);
                FillNulls(t, inst, depth + 1);
                return inst;
            }
            return null;
        }

        #endregion
    }
}
