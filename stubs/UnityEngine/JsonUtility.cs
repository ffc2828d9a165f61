// Stand-in for Unity's JsonUtility (and the ISerializationCallbackReceiver interface), following
// the engine's serialization rules:
// - written: instance fields that are public or marked [SerializeField], not [NonSerialized],
//   not static, const or readonly, of the object and of its base classes (base first; engine and
//   .NET base classes such as MonoBehaviour or Dictionary contribute nothing);
// - field types: bool, int, float, string (null -> ""), enums (as their number), the engine's
//   structs (Vector2, Vector3, Color, ... as {"x":..,"y":..}), [Serializable] classes and structs
//   (by value, nested up to 10 deep; null -> a new instance), T[] and List<T> of those
//   (null -> []). Not written: other number types, properties, Dictionary, interfaces, abstract
//   types, object, nested collections, UnityEngine.Object references;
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

        /// <summary>The object's serialized fields as JSON ("" for null).</summary>
        public static string ToJson(object obj)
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

        /// <summary>A new object of that type with the fields the JSON names (default for empty text).</summary>
        public static T FromJson<T>(string json)
        {
            var type = typeof(T);
            if (string.IsNullOrWhiteSpace(json))
            {
                return default;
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
                return (T)ReadObject(doc.RootElement, type, target, 0);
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
            // Only bool, int, float, string and enums count as primitive here, so fields of other
            // number types such as long, double or byte are left out of the JSON and ignored when
            // read in this stub, while Unity's serializer writes and reads them.
            return t == typeof(bool) || t == typeof(int) || t == typeof(float) || t == typeof(string) || t.IsEnum;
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
            // Fields that refer to a UnityEngine.Object are skipped entirely in this stub, while
            // Unity's JsonUtility writes such references as an instance ID.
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
                        if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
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
                w.WriteNumberValue(Convert.ToInt64(v, CultureInfo.InvariantCulture));
                return;
            }
            if (t == typeof(bool)) { w.WriteBooleanValue((bool)v); return; }
            if (t == typeof(float)) { WriteFloat(w, (float)v); return; }
            if (t == typeof(int)) { w.WriteNumberValue((int)v); return; }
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
                    return false;
                }
                if (t == typeof(int) || t == typeof(float))
                {
                    double d;
                    if (e.ValueKind == JsonValueKind.Number) d = e.GetDouble();
                    // NaN and Infinity floats are written as strings
                    else if (e.ValueKind == JsonValueKind.String && double.TryParse(e.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out var parsed)) d = parsed;
                    else return false;
                    if (t == typeof(float)) value = (float)d;
                    else value = Convert.ToInt32(Math.Round(d));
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
