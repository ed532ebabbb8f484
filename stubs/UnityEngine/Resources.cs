// Stand-in for the Unity engine (UnityEngine): Resources.Load from the output folder's Resources/
// (a prefab layout file becomes a GameObject tree), and the asset types it returns.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>Folder the assets are read from.</summary>
        private static readonly string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        private static readonly Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path, Type type)
        {
            var dir = Path.GetDirectoryName(Path.Combine(root, path));
            var stem = Path.GetFileName(path);
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, stem + ".*").FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == stem) : null;
            if (file == null)
            {
                return null;
            }
            Object asset;
            if (type == typeof(TextAsset))
            {
                asset = new TextAsset(File.ReadAllText(file));
            }
            else if (type == typeof(GameObject))
            {
                var layout = (JsonObject)JsonNode.Parse(File.ReadAllText(file));
                var go = Build(layout, true);
                go.layout = layout;
                asset = go;
            }
            else if (type == typeof(AudioClip))
            {
                asset = new AudioClip(File.ReadAllBytes(file));
            }
            else if (type == typeof(Audio.AudioMixer))
            {
                asset = new Audio.AudioMixer((JsonObject)JsonNode.Parse(File.ReadAllText(file)));
            }
            else if (type == typeof(Sprite) || type == typeof(Texture2D))
            {
                var texture = new Texture2D(0, 0);
                texture.LoadImage(File.ReadAllBytes(file));
                asset = type == typeof(Texture2D) ? texture : Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            }
            else
            {
                return null;
            }
            asset.name = stem;
            return asset;
        }

        /// <summary>
        /// Builds a tree from a layout: {"name", "components": [type names], "size": [w, h],
        /// "active", "children": [...]}; every node has a RectTransform.
        /// </summary>
        internal static GameObject Build(JsonObject node, bool asset)
        {
            var go = new GameObject((string)node["name"], true, asset);
            if (node["active"] != null)
            {
                go.SetActive((bool)node["active"]);
            }
            if (node["size"] is JsonArray size)
            {
                ((RectTransform)go.transform).sizeDelta = new Vector2((float)size[0], (float)size[1]);
            }
            foreach (var name in node["components"]?.AsArray() ?? new JsonArray())
            {
                go.AddComponent(ComponentType((string)name));
            }
            foreach (var child in node["children"]?.AsArray() ?? new JsonArray())
            {
                var childObject = Build((JsonObject)child, asset);
                childObject.transform.SetParent(go.transform);
            }
            return go;
        }

        private static Type ComponentType(string name)
        {
            if (!componentTypes.TryGetValue(name, out var type))
            {
                type = AppDomain.CurrentDomain.GetAssemblies()
                    .SelectMany(a => { try { return a.GetTypes(); } catch { return Type.EmptyTypes; } })
                    .FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t))
                    ?? throw new ArgumentException("unknown component " + name);
                componentTypes[name] = type;
            }
            return type;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; private set; }
        public int height { get; private set; }

        /// <summary>Reads the size from a PNG header; the pixels are not kept.</summary>
        internal bool LoadImage(byte[] data)
        {
            // Only a PNG header is read in this stub and any other format gives false, unlike
            // Unity, which also accepts JPG data and loads the decoded pixels into the texture.
            if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G')
            {
                return false;
            }
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        /// <summary>
        /// The pivot is ignored and not kept in this stub, unlike Unity, whose sprite stores it.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
    }

    public class AudioClip : Object
    {
        internal AudioClip(byte[] wav)
        {
            // A PCM wave file: byte rate at offset 28, data size in the last chunk header.
            if (wav.Length >= 44)
            {
                var byteRate = BitConverter.ToInt32(wav, 28);
                var dataSize = BitConverter.ToInt32(wav, 40);
                // In this stub the length comes from fixed WAV header offsets rather than from
                // decoded audio as in Unity, and a file shorter than 44 bytes leaves it zero.
                length = byteRate > 0 ? (float)dataSize / byteRate : 0;
            }
        }

        public float length { get; }
    }

    public class AudioSource : Behaviour
    {
        private bool playing;
        private float startTime;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1;
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }

        public bool isPlaying => playing && (loop || clip == null || EngineLoop.time < startTime + clip.length);

        public void Play()
        {
            playing = true;
            startTime = EngineLoop.time;
        }

        public void Stop()
        {
            playing = false;
        }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>A mixer asset: {"groups": [...], "exposed": [...]} with exposed float parameters.</summary>
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
        private readonly List<AudioMixerGroup> groups = new List<AudioMixerGroup>();

        internal AudioMixer(JsonObject data)
        {
            foreach (var g in data["groups"].AsArray())
            {
                groups.Add(new AudioMixerGroup { name = (string)g });
            }
            foreach (var p in data["exposed"].AsArray())
            {
                // Exposed parameters start at zero in this stub, unlike Unity, where they start at
                // the value saved in the mixer asset.
                parameters[(string)p] = 0;
            }
        }

        public bool SetFloat(string name, float value)
        {
            if (!parameters.ContainsKey(name))
            {
                return false;
            }
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);

        public AudioMixerGroup[] FindMatchingGroups(string subPath) => groups.Where(g => g.name.Contains(subPath)).ToArray();
    }

    public class AudioMixerGroup : Object
    {
    }
}
