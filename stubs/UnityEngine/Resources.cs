// Stand-in for the Unity engine: Resources.Load reads Resources/<path>.json beside the game's assembly
// (an asset, or a prefab: a game object tree with its components), and Instantiate copies a prefab or a
// scene object into the scene, pointing references inside it at the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load<Object>(path); }

        public static T Load<T>(string path) where T : Object
        {
            if (!loaded.TryGetValue(path, out Object found))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                if (!File.Exists(file)) return null;
                using (JsonDocument json = JsonDocument.Parse(File.ReadAllText(file)))
                    found = loaded[path] = Prefabs.Read(json.RootElement, Path.GetFileName(path));
            }
            return Prefabs.Adapt(found, typeof(T)) as T;
        }
    }

    static class Prefabs
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly string[] Namespaces = { "", "UnityEngine.", "UnityEngine.UI.", "TMPro." };

        internal static Object Read(JsonElement json, string fileName)
        {
            if (json.TryGetProperty("type", out JsonElement type))
            {
                Object asset = (Object)Activator.CreateInstance(FindType(type.GetString()), true);
                asset.name = fileName;
                SetFields(asset, json, null);
                return asset;
            }
            List<(Component, JsonElement)> fields = new List<(Component, JsonElement)>();
            GameObject root = Build(json, null, fields);
            foreach ((Component component, JsonElement values) in fields) SetFields(component, values, root);
            return root;
        }

        static GameObject Build(JsonElement json, Transform parent, List<(Component, JsonElement)> fields)
        {
            GameObject go = new GameObject(json.GetProperty("name").GetString(), false);
            if (json.TryGetProperty("tag", out JsonElement tag)) go.tag = tag.GetString();
            if (json.TryGetProperty("layer", out JsonElement layer)) go.layer = layer.GetInt32();
            if (json.TryGetProperty("active", out JsonElement active)) go.active = active.GetBoolean();
            if (json.TryGetProperty("components", out JsonElement components))
                foreach (JsonElement c in components.EnumerateArray())
                    fields.Add((go.AddComponent(FindType(c.GetProperty("type").GetString())), c));
            go.transform.SetParent(parent, false);
            if (json.TryGetProperty("position", out JsonElement position)) go.transform.localPosition = (Vector3)Convert(position, typeof(Vector3), null);
            if (json.TryGetProperty("children", out JsonElement children))
                foreach (JsonElement child in children.EnumerateArray()) Build(child, go.transform, fields);
            return go;
        }

        static Type FindType(string name)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                foreach (string space in Namespaces)
                {
                    Type type = assembly.GetType(space + name);
                    if (type != null) return type;
                }
            throw new ArgumentException("no such type: " + name);
        }

        static void SetFields(object target, JsonElement json, GameObject root)
        {
            foreach (JsonProperty property in json.EnumerateObject())
            {
                if (property.Name == "type") continue;
                FieldInfo field = FindField(target.GetType(), property.Name) ?? throw new ArgumentException($"{target.GetType().Name} has no field {property.Name}");
                field.SetValue(target, Convert(property.Value, field.FieldType, root));
            }
        }

        static FieldInfo FindField(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, Declared);
                if (field != null) return field;
            }
            return null;
        }

        static object Convert(JsonElement v, Type type, GameObject root)
        {
            if (type == typeof(float)) return v.GetSingle();
            if (type == typeof(int)) return v.GetInt32();
            if (type == typeof(bool)) return v.GetBoolean();
            if (type == typeof(string)) return v.GetString();
            if (type == typeof(LayerMask)) return (LayerMask)v.GetInt32();
            if (type.IsEnum) return Enum.Parse(type, v.GetString());
            if (type == typeof(Vector3) || type == typeof(Vector2) || type == typeof(Color))
            {
                float[] f = v.EnumerateArray().Select(e => e.GetSingle()).ToArray();
                if (type == typeof(Vector2)) return new Vector2(f[0], f[1]);
                if (type == typeof(Vector3)) return new Vector3(f[0], f[1], f[2]);
                return new Color(f[0], f[1], f[2], f.Length > 3 ? f[3] : 1f);
            }
            if (type.IsArray)
            {
                JsonElement[] items = v.EnumerateArray().ToArray();
                Array array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) array.SetValue(Convert(items[i], type.GetElementType(), root), i);
                return array;
            }
            if (typeof(IList).IsAssignableFrom(type))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (JsonElement item in v.EnumerateArray()) list.Add(Convert(item, type.GetGenericArguments()[0], root));
                return list;
            }
            if (v.TryGetProperty("asset", out JsonElement asset)) return Adapt(Resources.Load<Object>(asset.GetString()), type);
            if (v.TryGetProperty("path", out JsonElement path))
            {
                Transform t = root.transform;
                foreach (string part in path.GetString().Split('/', StringSplitOptions.RemoveEmptyEntries))
                    t = t.children.First(c => c.gameObject.name == part);
                return Adapt(t.gameObject, type);
            }
            object value = Activator.CreateInstance(type, true);
            SetFields(value, v, root);
            return value;
        }

        internal static object Adapt(Object found, Type type)
        {
            if (found is GameObject go && !type.IsInstanceOfType(go)) return go.GetComponent(type);
            return found;
        }

        internal static T Instantiate<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            // Only a game object or a component yields a source here; Unity can also instantiate
            // other objects such as a ScriptableObject.
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            Engine.BeginDefer();
            GameObject copy = Copy(source, null, copies);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in copies.ToList())
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, copies);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            Engine.EndDefer();
            return (T)copies[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<object, object> copies)
        {
            GameObject go = new GameObject(source.name, true) { tag = source.tag, layer = source.layer, active = source.active };
            copies[source] = go;
            if (source.transform is RectTransform) go.AddComponent(typeof(RectTransform));
            source.transform.CopyTo(go.transform);
            go.transform.SetParent(parent, false);
            copies[source.transform] = go.transform;
            foreach (Component c in source.components.Skip(1)) copies[c] = go.AddComponent(c.GetType());
            foreach (Transform child in source.transform) Copy(child.gameObject, go.transform, copies);
            return go;
        }

        /// <summary>Copies what Unity serializes: public fields and [SerializeField] ones.</summary>
        static void CopyFields(object source, object target, Dictionary<object, object> copies)
        {
            // Public fields marked NonSerialized and fields of any class type are copied as well,
            // whereas Unity copies neither.
            for (Type t = source.GetType(); t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Declared))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly)
                        f.SetValue(target, CopyValue(f.GetValue(source), copies));
        }

        static object CopyValue(object value, Dictionary<object, object> copies)
        {
            if (value == null || value is string || value.GetType().IsValueType) return value;
            if (value is Object o) return copies.TryGetValue(o, out object copy) ? copy : o;
            if (value is Array array)
            {
                Array result = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) result.SetValue(CopyValue(array.GetValue(i), copies), i);
                return result;
            }
            object created = Activator.CreateInstance(value.GetType(), true);
            if (value is IList list)
                foreach (object item in list) ((IList)created).Add(CopyValue(item, copies));
            else
                CopyFields(value, created, copies);
            return created;
        }
    }
}
