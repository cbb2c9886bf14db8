// Stand-in for MiniJSON on System.Text.Json
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (json == null)
                return null;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json))
                    return read(doc.RootElement);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        static object read(JsonElement e)
        {
            if (e.ValueKind == JsonValueKind.Object)
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                foreach (JsonProperty p in e.EnumerateObject())
                    dict[p.Name] = read(p.Value);
                return dict;
            }
            if (e.ValueKind == JsonValueKind.Array)
            {
                List<object> list = new List<object>();
                foreach (JsonElement item in e.EnumerateArray())
                    list.Add(read(item));
                return list;
            }
            long l;
            if (e.ValueKind == JsonValueKind.Number)
                return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
            if (e.ValueKind == JsonValueKind.String)
                return e.GetString();
            if (e.ValueKind == JsonValueKind.True || e.ValueKind == JsonValueKind.False)
                return e.GetBoolean();
            return null;
        }
    }
}
