/*
 * Loads JSON config files from the config resource folder on first request and caches each parsed
 * object by name in one shared ConfigManager. JSONObject is a string-keyed dictionary copied from
 * the parsed result.
 */
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

namespace AssemblyCSharp
{
    public class JSONObject : Dictionary<string, object>
    {
        public JSONObject(IDictionary<string, object> dict) : base(dict)
        {
        }
    }

    public class ConfigManager
    {
        private static ConfigManager instance;
        private Dictionary<string, JSONObject> configs = new Dictionary<string, JSONObject>();

        public static ConfigManager getInstance()
        {
            if (instance == null)
                instance = new ConfigManager();
            return instance;
        }

        public JSONObject getMiniJson(string name)
        {
            JSONObject json;
            if (!configs.TryGetValue(name, out json))
                configs[name] = json = new JSONObject(Json.Deserialize(Resources.Load<TextAsset>("config/" + name).text) as Dictionary<string, object>);
            return json;
        }
    }
}
