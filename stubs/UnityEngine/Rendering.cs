// Stand-in for the Unity engine (not part of the game): materials, shaders, textures, renderers, camera, lights and settings; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using Unity.Collections;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> builtIn = new Dictionary<string, Shader>();
        internal Shader(string name) { this.name = name; }
        /// <summary>
        /// Always true here, unlike Unity, where it is false for a shader the graphics hardware
        /// cannot run.
        /// </summary>
        public bool isSupported => true;
        // Every named shader counts as built in.
        public static Shader Find(string name)
        {
            // Unity's Find gives null for a name with no matching shader; this one makes and
            // caches a shader for any non-null name, so a mistyped name goes unnoticed.
            if (name == null) return null;
            if (!builtIn.TryGetValue(name, out var s) || !s) builtIn[name] = s = new Shader(name);
            return s;
        }
    }

    public class Material : Object
    {
        static readonly HashSet<string> common = new HashSet<string> { "_Color", "_MainTex", "_BumpMap", "_Glossiness", "_Metallic", "_EmissionColor", "_Cutoff" };
        Dictionary<string, object> props = new Dictionary<string, object>();
        HashSet<string> keywords = new HashSet<string>();
        Shader _shader;
        static Material defaultMaterial;

        public Material(Shader shader)
        {
            if (shader is null) throw new ArgumentNullException(nameof(shader));
            _shader = shader;
        }
        internal static Material Default
        {
            get
            {
                if (!defaultMaterial) defaultMaterial = new Material(Shader.Find("Standard")) { name = "Default-Material" };
                return defaultMaterial;
            }
        }
        internal override void AfterClone() { props = new Dictionary<string, object>(props); keywords = new HashSet<string>(keywords); }

        public Shader shader { get => _shader; set => _shader = value; }
        public Color color { get => props.TryGetValue("_Color", out var c) && c is Color col ? col : Color.white; set => props["_Color"] = value; }
        public Texture mainTexture { get => props.TryGetValue("_MainTex", out var t) ? t as Texture : null; set => props["_MainTex"] = value; }
        public void SetColor(string name, Color value) => props[name] = value;
        public void SetFloat(string name, float value) => props[name] = value;
        public void SetVector(string name, Vector4 value) => props[name] = value;
        public void SetTexture(string name, Texture value) => props[name] = value;
        public void SetTextureScale(string name, Vector2 value) => props[name + "_ST"] = value;
        /// <summary>
        /// Unity answers from the material's shader; this stub ignores the shader and is true for
        /// any property set on the material or in its fixed list, whatever shader it uses.
        /// </summary>
        public bool HasProperty(string name) => name != null && (props.ContainsKey(name) || common.Contains(name));
        public void EnableKeyword(string keyword) => keywords.Add(keyword);
    }

    public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }
    public enum FilterMode { Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }

    public class Texture : Object
    {
        int w, h;
        public virtual int width { get => w; set => w = value; }
        public virtual int height { get => h; set => h = value; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; } = TextureWrapMode.Repeat;
    }

    public class Texture2D : Texture
    {
        readonly TextureFormat format;
        byte[] raw;
        int Bpp => format == TextureFormat.RGB24 ? 3 : 4;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            format = textureFormat;
            base.width = Math.Max(1, width);
            base.height = Math.Max(1, height);
            raw = new byte[base.width * base.height * Bpp];
        }
        internal override void AfterClone() => raw = (byte[])raw.Clone();

        static byte B(float f) => (byte)Math.Round(Mathf.Clamp01(f) * 255f);
        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= width || y >= height) return;
            int i = (y * width + x) * Bpp;
            raw[i] = B(color.r); raw[i + 1] = B(color.g); raw[i + 2] = B(color.b);
            if (Bpp == 4) raw[i + 3] = B(color.a);
        }
        public void SetPixels(Color[] colors)
        {
            if (colors == null) return;
            for (int i = 0; i < colors.Length && i < width * height; i++) SetPixel(i % width, i / width, colors[i]);
        }
        /// <summary>
        /// Both Apply overloads do nothing; in Unity, Apply uploads the pixels to the GPU, and
        /// makeNoLongerReadable true drops the CPU copy so that later reads fail, while here the
        /// pixels stay readable.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        // Nothing is rendered, so what is read is opaque black.
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++) SetPixel(destX + x, destY + y, Color.black);
        }
        /// <summary>
        /// Returns a copy of the pixel bytes, so writing to it leaves the texture unchanged;
        /// Unity's array is a view onto the texture's own memory.
        /// </summary>
        public NativeArray<T> GetRawTextureData<T>() where T : struct => new NativeArray<T>(MemoryMarshal.Cast<byte, T>(raw).ToArray());

        static Texture2D white;
        public static Texture2D whiteTexture
        {
            get
            {
                if (!white)
                {
                    white = new Texture2D(4, 4) { name = "UnityWhite" };
                    for (int i = 0; i < white.raw.Length; i++) white.raw[i] = 255;
                }
                return white;
            }
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { base.width = width; base.height = height; }
        /// <summary>
        /// Create always reports success and Release frees nothing; in Unity, Create allocates the
        /// GPU texture and can return false.
        /// </summary>
        public bool Create() => true;
        public void Release() { }
        public static RenderTexture active { get; set; }
    }

    public class Graphics
    {
        /// <summary>
        /// Both Blit overloads leave dest untouched; in Unity they draw source into dest, through
        /// mat where one is given.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public class Renderer : Component
    {
        Material[] materials = Array.Empty<Material>();
        Bounds? boundsOverride, localOverride;
        public bool enabled { get; set; } = true;
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public Material sharedMaterial
        {
            get => materials.Length > 0 ? materials[0] : null;
            set
            {
                var m = materials.Length > 0 ? (Material[])materials.Clone() : new Material[1];
                m[0] = value;
                materials = m;
            }
        }
        public Material[] sharedMaterials
        {
            get => (Material[])materials.Clone();
            set => materials = value == null ? Array.Empty<Material>() : (Material[])value.Clone();
        }
        internal virtual Mesh BoundsMesh { get { var f = GetComponent<MeshFilter>(); return f ? f.sharedMesh : null; } }
        public Bounds localBounds
        {
            get
            {
                if (localOverride.HasValue) return localOverride.Value;
                var mesh = BoundsMesh;
                return mesh ? mesh.bounds : new Bounds(Vector3.zero, Vector3.zero);
            }
            set => localOverride = value;
        }
        // The local bounds' corners through localToWorldMatrix, boxed again in world axes.
        public Bounds bounds
        {
            get
            {
                if (boundsOverride.HasValue) return boundsOverride.Value;
                if (!localOverride.HasValue && !BoundsMesh) return new Bounds(transform.position, Vector3.zero);
                var lb = localBounds;
                var m = transform.localToWorldMatrix;
                Vector3 mn = lb.min, mx = lb.max;
                var lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
                var hi = new Vector3(float.MinValue, float.MinValue, float.MinValue);
                for (int i = 0; i < 8; i++)
                {
                    var p = m.MultiplyPoint3x4(new Vector3((i & 1) == 0 ? mn.x : mx.x, (i & 2) == 0 ? mn.y : mx.y, (i & 4) == 0 ? mn.z : mx.z));
                    lo = new Vector3(Math.Min(lo.x, p.x), Math.Min(lo.y, p.y), Math.Min(lo.z, p.z));
                    hi = new Vector3(Math.Max(hi.x, p.x), Math.Max(hi.y, p.y), Math.Max(hi.z, p.z));
                }
                var b = new Bounds();
                b.SetMinMax(lo, hi);
                return b;
            }
            set => boundsOverride = value;
        }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    public class MeshRenderer : Renderer { }

    public enum SkinQuality { Auto = 0, Bone4 = 4 }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = Array.Empty<Transform>();
        public Transform rootBone { get; set; }
        public SkinQuality quality { get; set; }
        internal override Mesh BoundsMesh => sharedMesh;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = { Vector3.zero, Vector3.forward };
        public int positionCount { get => positions.Length; set => Array.Resize(ref positions, Math.Max(0, value)); }
        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= positions.Length) { Debug.LogError("LineRenderer.SetPosition: index " + index + " out of bounds"); return; }
            var p = (Vector3[])positions.Clone();
            p[index] = position;
            positions = p;
        }
        public float startWidth { get; set; } = 1;
        public float endWidth { get; set; } = 1;
        public bool useWorldSpace { get; set; } = true;
    }

    [Flags] public enum DepthTextureMode { None = 0, Depth = 1 }

    public class Camera : Behaviour
    {
        float? aspectOverride;
        public float fieldOfView { get; set; } = 60;
        public float aspect { get => aspectOverride ?? (float)Screen.width / Screen.height; set => aspectOverride = value; }
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0);
        public DepthTextureMode depthTextureMode { get; set; }

        // Perspective projection from the camera's transform: pixels from the bottom-left, z = depth along forward.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float f = 1f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            float z = local.z;
            if (Math.Abs(z) < 1e-7f) z = z < 0 ? -1e-7f : 1e-7f;
            float nx = local.x * f / (aspect * z), ny = local.y * f / z;
            return new Vector3((nx + 1) * 0.5f * Screen.width, (ny + 1) * 0.5f * Screen.height, local.z);
        }
    }

    public enum LightType { Directional = 1, Point = 2 }

    public class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1;
        public float range { get; set; } = 10;
        public float shadowStrength { get; set; } = 1;
    }

    public class Collider : Component { }

    public sealed class RenderSettings : Object
    {
        RenderSettings() { }
        static RenderSettings() { Reset(); }
        public static Color ambientSkyColor { get; set; }
        public static Color ambientEquatorColor { get; set; }
        public static Color ambientGroundColor { get; set; }
        public static Color fogColor { get; set; }
        public static float fogDensity { get; set; }
        internal static void Reset()
        {
            ambientSkyColor = new Color(0.212f, 0.227f, 0.259f); ambientEquatorColor = new Color(0.114f, 0.125f, 0.133f);
            ambientGroundColor = new Color(0.047f, 0.043f, 0.035f); fogColor = Color.gray; fogDensity = 0.01f;
        }
    }

    public enum ColorSpace { Linear = 1 }

    public sealed class QualitySettings : Object
    {
        QualitySettings() { }
        /// <summary>
        /// Fixed at Linear here; in Unity it follows the project's color space setting, Gamma or
        /// Linear.
        /// </summary>
        public static ColorSpace activeColorSpace => ColorSpace.Linear;
        public static int antiAliasing { get; set; }
        public static int pixelLightCount { get; set; } = 4;
        public static int vSyncCount { get; set; } = 1;
        internal static void Reset() { antiAliasing = 0; pixelLightCount = 4; vSyncCount = 1; }
    }

    public class ScreenCapture
    {
        public static void CaptureScreenshot(string filename) => CaptureScreenshot(filename, 1);
        // No pixels are drawn: the file is a real PNG of the screen's size, all black.
        public static void CaptureScreenshot(string filename, int superSize)
        {
            int s = Math.Max(1, superSize);
            // The file is written before the call returns; Unity writes it at the end of the
            // frame, so code that reads the file straight after the call finds it here but may not
            // in Unity.
            try { File.WriteAllBytes(filename, Png.Blank(Screen.width * s, Screen.height * s)); }
            catch (Exception e) { Debug.LogError("Failed to store screen shot (" + filename + "): " + e.Message); }
        }
        /// <summary>
        /// Does nothing, so the render texture keeps its contents; Unity copies the screen into it.
        /// </summary>
        public static void CaptureScreenshotIntoRenderTexture(RenderTexture renderTexture) { }
    }

    internal static class Png
    {
        static uint[] table;
        static uint Crc(byte[] data, int start, int count)
        {
            if (table == null)
            {
                table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    table[n] = c;
                }
            }
            uint crc = 0xFFFFFFFFu;
            for (int i = start; i < start + count; i++) crc = table[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            return crc ^ 0xFFFFFFFFu;
        }
        static void BE(Stream s, uint v) { s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v); }
        static void Chunk(Stream s, string type, byte[] data)
        {
            var buf = new byte[4 + data.Length];
            for (int i = 0; i < 4; i++) buf[i] = (byte)type[i];
            Array.Copy(data, 0, buf, 4, data.Length);
            BE(s, (uint)data.Length);
            s.Write(buf, 0, buf.Length);
            BE(s, Crc(buf, 0, buf.Length));
        }
        // 8-bit RGB, every row filter 0, every pixel black.
        internal static byte[] Blank(int width, int height)
        {
            var ms = new MemoryStream();
            ms.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var ihdr = new MemoryStream();
            BE(ihdr, (uint)width); BE(ihdr, (uint)height);
            ihdr.Write(new byte[] { 8, 2, 0, 0, 0 }, 0, 5);
            Chunk(ms, "IHDR", ihdr.ToArray());
            var idat = new MemoryStream();
            using (var z = new ZLibStream(idat, CompressionLevel.Fastest, true))
            {
                var row = new byte[1 + width * 3];
                for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
            }
            Chunk(ms, "IDAT", idat.ToArray());
            Chunk(ms, "IEND", Array.Empty<byte>());
            return ms.ToArray();
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum IndexFormat { UInt16 = 0, UInt32 = 1 }
    public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2 }
}

namespace Unity.Collections
{
    public struct NativeArray<T> where T : struct
    {
        readonly T[] items;
        internal NativeArray(T[] items) { this.items = items; }
        public int Length => items?.Length ?? 0;
        public T[] ToArray() => items == null ? new T[0] : (T[])items.Clone();
    }
}
