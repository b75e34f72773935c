using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Assets.Scripts;
using Assets.Scripts.Menu;
using Assets.Scripts.Menu.Spinners;
using Assets.Scripts.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does what the engine does with the game's scene: builds an object for every serialized field
/// of the scripts, named after the field (MenuVisualizer._openSettingsButton), one shared object
/// per script type, wakes them, and plays frames with the input of a finger, the Back key and
/// clicks.
/// </summary>
public class Scene
{
    private const int TabsCount = 4;

    private readonly GameObject _root;
    private readonly Dictionary<Type, MonoBehaviour> _scripts = new Dictionary<Type, MonoBehaviour>();
    private readonly Dictionary<string, GameObject> _objects = new Dictionary<string, GameObject>();
    private Vector3 _pointer;

    /// <summary>
    /// Builds the scene under an inactive root, activates it (InitAll wakes first) and runs the
    /// first frame.
    /// </summary>
    public Scene()
    {
        Host.Clear();
        _root = new GameObject("Scene");
        _root.SetActive(false);
        Screen.width = 1080;
        Screen.height = 1920;
        Script(typeof(InitAll));
        Script(typeof(GameController));
        var tutorial = _objects["GameController._tutorialGameObject"];
        var pulsation = tutorial.AddComponent<PulsationScript>();
        typeof(PulsationScript).GetField("_image", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(pulsation, tutorial.AddComponent<Image>());
        Fill(_objects["SettingsMenu._musicToggle"].AddComponent<ToggleWithIcons>());
        Get<SpinnerSettingsVisualizer>().gameObject.SetActive(false);
        JsonConvert.PopulateObject(File.ReadAllText(Path.Combine(Application.dataPath, "GameSettings.json")), Get<GameSettings>(),
            new JsonSerializerSettings { ContractResolver = new SerializedFieldsResolver() });
        _root.SetActive(true);
        Frame();
    }

    public float FrameTime => 1f / Application.targetFrameRate;

    /// <summary>
    /// Every active label.
    /// </summary>
    public IEnumerable<Text> Labels => Host.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Text>()).Where(t => t != null);

    public T Get<T>() where T : MonoBehaviour => (T) _scripts[typeof(T)];

    /// <summary>
    /// The n-th active object of that name, or null.
    /// </summary>
    public GameObject Find(string name, int n = 1) => Host.Objects.Where(o => o.name == name && o.activeInHierarchy).Skip(n - 1).FirstOrDefault();

    public string Label(string name) => Find(name)?.GetComponent<Text>().text;

    public void Frame(bool press = false, bool release = false, bool escape = false)
    {
        Host.Frame(FrameTime, _pointer, press, release, escape);
    }

    /// <summary>
    /// Presses at the first point, moves to the second over the given time and releases there.
    /// </summary>
    public void Swipe(float x1, float y1, float x2, float y2, float seconds = 0.1f)
    {
        var from = new Vector3(x1, y1, 0);
        var to = new Vector3(x2, y2, 0);
        var frames = Math.Max(1, (int) Math.Round(seconds / FrameTime));
        _pointer = from;
        Frame(press: true);
        for (var i = 1; i < frames; i++)
        {
            _pointer = from + (to - from) * ((float) i / frames);
            Frame();
        }
        _pointer = to;
        Frame(release: true);
    }

    public void Wait(float seconds)
    {
        for (var i = (int) Math.Round(seconds / FrameTime); i > 0; i--)
            Frame();
    }

    /// <summary>
    /// Clicks the n-th active object of that name in one frame; returns whether a button or a
    /// toggle took the click.
    /// </summary>
    public bool Click(string name, int n = 1)
    {
        var target = Find(name, n);
        var clicked = target != null && Host.Click(target);
        Frame();
        return clicked;
    }

    public void Back()
    {
        Frame(escape: true);
    }

    private MonoBehaviour Script(Type type)
    {
        if (_scripts.TryGetValue(type, out var script))
            return script;
        var gameObject = new GameObject(type.Name);
        gameObject.transform.SetParent(_root.transform);
        script = (MonoBehaviour) gameObject.AddComponent(type);
        _scripts[type] = script;
        Fill(script);
        return script;
    }

    /// <summary>
    /// Gives each object field of the script its object: the shared one of a script type, else a
    /// new child named after the field.
    /// </summary>
    private void Fill(MonoBehaviour script)
    {
        foreach (var field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                     .Where(f => f.IsDefined(typeof(SerializeField))))
        {
            var type = field.FieldType;
            var name = script.GetType().Name + "." + field.Name;
            if (typeof(MonoBehaviour).IsAssignableFrom(type))
                field.SetValue(script, Script(type));
            else if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
                field.SetValue(script, Child(script, name, type));
            else if (type.IsArray && typeof(Component).IsAssignableFrom(type.GetElementType()))
            {
                var array = Array.CreateInstance(type.GetElementType(), TabsCount);
                for (var i = 0; i < array.Length; i++)
                    array.SetValue(Child(script, name, type.GetElementType()), i);
                field.SetValue(script, array);
            }
        }
    }

    private object Child(MonoBehaviour script, string name, Type type)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.SetParent(script.transform);
        _objects[name] = gameObject;
        if (type == typeof(GameObject))
            return gameObject;
        return typeof(Transform).IsAssignableFrom(type) ? gameObject.transform : gameObject.AddComponent(type);
    }

    /// <summary>
    /// Reads and writes the fields that the engine serializes: public ones and [SerializeField] ones.
    /// </summary>
    private class SerializedFieldsResolver : DefaultContractResolver
    {
        protected override List<MemberInfo> GetSerializableMembers(Type objectType) =>
            objectType.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))).Cast<MemberInfo>().ToList();

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);
            property.Readable = property.Writable = true;
            return property;
        }
    }
}
