using Newtonsoft.Json;

namespace Sellerix.Json
{
    /// <summary>
    /// The JSON text form of values, handed on to Newtonsoft.Json.
    /// </summary>
    public static class Serializer
    {
        public static string Serialize(object? value) => JsonConvert.SerializeObject(value);

        public static T Deserialize<T>(string value) => JsonConvert.DeserializeObject<T>(value)!;
    }
}
