/*
 * Turns objects into JSON and back with Json.NET's default settings, for the data services'
 * GetObject and SetObject.
 */
using Newtonsoft.Json;

namespace Root
{
    public class JsonDotNetModule : IJsonService
    {
        public string ToJson(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
