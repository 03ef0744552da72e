// Replacement for the JSON library the game was written against: only what CarManager calls, with
// parsing and printing handed on to Newtonsoft.Json.
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CJSON
{
    public class JSONObject
    {
        public enum Type { NULL, STRING, OBJECT, ARRAY }

        public Type type;
        public List<JSONObject> list = new List<JSONObject>();
        public List<string> keys = new List<string>();
        public string str;

        public JSONObject(Type t) { type = t; }
        public JSONObject(string json) : this(JToken.Parse(json)) { }

        JSONObject(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Array:
                    type = Type.ARRAY;
                    foreach (JToken item in token) list.Add(new JSONObject(item));
                    break;
                case JTokenType.Object:
                    type = Type.OBJECT;
                    foreach (JProperty p in ((JObject)token).Properties()) { keys.Add(p.Name); list.Add(new JSONObject(p.Value)); }
                    break;
                case JTokenType.Null:
                    type = Type.NULL;
                    break;
                // Numbers and booleans become STRING holding their text, so print() later writes
                // them quoted; the JSONObject library keeps them as NUMBER and BOOL values
                // instead.
                default:
                    type = Type.STRING;
                    str = token.ToString();
                    break;
            }
        }

        public void AddField(string name, string value)
        {
            keys.Add(name);
            list.Add(new JSONObject(Type.STRING) { str = value });
        }

        public JSONObject GetField(string name)
        {
            int i = keys.IndexOf(name);
            return i < 0 ? null : list[i];
        }

        JToken ToToken()
        {
            switch (type)
            {
                case Type.ARRAY: return new JArray(list.ConvertAll(o => o.ToToken()));
                case Type.OBJECT:
                    JObject obj = new JObject();
                    for (int i = 0; i < keys.Count; i++) obj[keys[i]] = list[i].ToToken();
                    return obj;
                case Type.STRING: return new JValue(str);
                default: return JValue.CreateNull();
            }
        }

        public string print() { return ToToken().ToString(Formatting.None); }

        // A string gives its bare value, so bool.Parse and int.Parse can read it.
        public override string ToString() { return type == Type.STRING ? str : print(); }
    }
}
