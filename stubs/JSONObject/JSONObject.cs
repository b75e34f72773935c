// Replacement for the JSONObject parser: the members PlayerProgress uses, handing parsing and
// writing to Newtonsoft.Json.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class JSONObject
{
    private readonly JToken _token;

    /// <summary>
    /// An empty array, filled by Add.
    /// </summary>
    public JSONObject() : this(new JArray())
    {
    }

    public JSONObject(string json) : this(JToken.Parse(json))
    {
    }

    private JSONObject(JToken token)
    {
        _token = token;
    }

    public bool IsArray => _token.Type == JTokenType.Array;

    public int Count => _token is JContainer container ? container.Count : 0;

    public JSONObject this[int index] => new JSONObject(_token[index]);

    public long i => _token.Value<long>();

    public void Add(int value) => ((JArray) _token).Add(value);

    public override string ToString() => _token.ToString(Formatting.None);
}
