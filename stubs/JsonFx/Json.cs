// Stand-in for JsonFx (JsonFx.Json), which no registry serves: reading and writing hand on to
// Newtonsoft.Json. Public fields are filled by name and missing ones keep their defaults; empty text
// reads as null.
using Newtonsoft.Json;

namespace JsonFx.Json
{
    public static class JsonReader
    {
        public static T Deserialize<T>(string value)
        {
            return string.IsNullOrEmpty(value) ? default(T) : JsonConvert.DeserializeObject<T>(value);
        }
    }

    public static class JsonWriter
    {
        public static string Serialize(object value) { return JsonConvert.SerializeObject(value); }
    }
}
