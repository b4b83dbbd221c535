// Small working replacement for the JSONObject library that StateManagerScript uses: only the called
// members, with parsing and writing handed on to Newtonsoft.Json.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class JSONObject
{
    readonly JObject objeto;

    public JSONObject() : this(new JObject()) { }
    public JSONObject(string str) : this(JObject.Parse(str)) { }
    JSONObject(JObject objeto) { this.objeto = objeto; }

    /// <summary>
    /// A missing name gives a JSONObject over null here, not null as in the JSONObject library.
    /// </summary>
    public JSONObject this[string name] => new JSONObject((JObject)objeto[name]);

    public bool HasField(string name) => objeto.ContainsKey(name);
    public void AddField(string name, JSONObject obj) => objeto.Add(name, obj.objeto);
    public void SetField(string name, float val) => objeto[name] = val;
    public void SetField(string name, bool val) => objeto[name] = val;
    public void GetField(out float field, string name, float fallback) => field = objeto.TryGetValue(name, out JToken valor) ? valor.Value<float>() : fallback;
    public void GetField(out bool field, string name, bool fallback) => field = objeto.TryGetValue(name, out JToken valor) ? valor.Value<bool>() : fallback;

    public override string ToString() => objeto.ToString(Formatting.None);
}
