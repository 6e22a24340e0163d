// Stand-in for the Unity engine (not Unity): cameras, lights, materials, textures, GL and GUI keep
// what is set; nothing renders. EncodeToPNG hands on to the StbImageWriteSharp package.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageWriteSharp;

namespace UnityEngine
{
    /// <summary>
    /// Everything keeps only the values set on it and nothing is drawn. GL remembers the last
    /// finished shape, and GUI remembers the last label.
    /// </summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60, orthographicSize = 5;
        public bool orthographic;
        /// <summary>
        /// This gives the first active object with an enabled camera, in creation order, whatever
        /// its tag. Unity picks an enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.objects.Where(o => o.active && !o.destroyed)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public enum LightShadows { None, Hard, Soft }

    public class Light : Behaviour
    {
        public float intensity = 1;
        public LightShadows shadows;
    }

    public class Shader : Object
    {
        static string[] builtIn = { "Standard", "Unlit/Color", "Unlit/Texture", "Skybox/Procedural", "Hidden/Internal-Colored" };
        static Dictionary<string, int> ids = new Dictionary<string, int>();
        /// <summary>
        /// Names outside these five give null here, while Unity finds any shader included in the
        /// build.
        /// </summary>
        public static Shader Find(string name) => builtIn.Contains(name) ? new Shader { name = name } : null;

        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out var id)) ids[name] = id = ids.Count + 1;
            return id;
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        internal Dictionary<int, float> floats = new Dictionary<int, float>();
        Material() : this(Shader.Find("Standard")) { }
        /// <summary>
        /// The shader argument is ignored here. Unity keeps it as the material's shader.
        /// </summary>
        public Material(Shader shader) { }
        public void SetFloat(int nameID, float value) => floats[nameID] = value;

        public bool SetPass(int pass)
        {
            GL.material = this;
            return true;
        }
    }

    public class Renderer : Component
    {
        Material m;
        public Material material { get => m ?? (m = new Material(Shader.Find("Standard"))); set => m = value; }
    }

    public class MeshRenderer : Renderer { }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
        public static float ambientIntensity { get; set; } = 1;
        public static float reflectionIntensity { get; set; } = 1;
    }

    public static class QualitySettings
    {
        static int level;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
        public static int GetQualityLevel() => level;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public enum TextureFormat { ARGB32 = 5 }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public class Texture2D : Texture
    {
        byte[] pixels;

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 4];
        }

        // Nothing renders, so a render texture reads as blank pixels.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                    System.Array.Clear(pixels, ((destY + y) * width + destX + x) * 4, 4);
        }

        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            var stream = new MemoryStream();
            new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlueAlpha, stream);
            return stream.ToArray();
        }
    }

    public static class GL
    {
        public const int LINES = 1, QUADS = 7;
        internal static int mode, drawnMode;
        internal static Material material, drawnMaterial;
        internal static List<Vector3> vertices = new List<Vector3>(), drawn = new List<Vector3>();
        public static void LoadOrtho() { }
        public static void LoadIdentity() { }
        /// <summary>
        /// The colour is ignored here, while Unity applies it to the vertices that follow.
        /// </summary>
        public static void Color(Color c) { }
        public static void Begin(int m) { mode = m; vertices = new List<Vector3>(); }
        public static void Vertex(Vector3 v) => vertices.Add(v);
        public static void End() { drawnMode = mode; drawnMaterial = material; drawn = vertices; }
    }

    public class GUIContent
    {
        public string text;
        public GUIContent(string text) { this.text = text; }
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize = 12;
        // An estimate: half the font size a character, one font size high.
        public Vector2 CalcSize(GUIContent content) => new Vector2(content.text.Length * fontSize * 0.5f, fontSize);
    }

    public static class GUI
    {
        internal static string label;
        internal static Rect labelRect;
        public static void Label(Rect position, string text, GUIStyle style) { label = text; labelRect = position; }
    }

    public class TextMesh : Component
    {
        public string text;
        public float characterSize = 1;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true until Pause, since no clip ever finishes here. Unity clears it when
        /// playback ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
    }
}
