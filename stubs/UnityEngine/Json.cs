// Stand-in for the Unity engine (not part of the game): JsonUtility handed to System.Text.Json (public instance fields only).
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public class JsonUtility
    {
        static JsonSerializerOptions Make(bool pretty)
        {
            var resolver = new DefaultJsonTypeInfoResolver();
            resolver.Modifiers.Add(info =>
            {
                if (info.Kind != JsonTypeInfoKind.Object) return;
                for (int i = info.Properties.Count - 1; i >= 0; i--)
                    if (!(info.Properties[i].AttributeProvider is FieldInfo)) info.Properties.RemoveAt(i);
            });
            return new JsonSerializerOptions
            {
                IncludeFields = true,
                WriteIndented = pretty,
                IndentSize = 4,
                NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
                TypeInfoResolver = resolver,
            };
        }
        static readonly JsonSerializerOptions Compact = Make(false), Pretty = Make(true);

        public static string ToJson(object obj, bool prettyPrint) =>
            obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? Pretty : Compact);

        /// <summary>
        /// A top-level array or primitive parses here, while Unity's FromJson accepts only a JSON
        /// object.
        /// </summary>
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, Compact);
    }
}
