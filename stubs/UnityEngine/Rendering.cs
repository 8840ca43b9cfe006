// Stand-in for the Unity engine (UnityEngine.dll): only the members the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public sealed class GL
    {
        public static bool wireframe { get; set; }
    }

    // ---------------------------------------------------------------- rendering / assets
    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (var c in FindObjectsOfType<Camera>())
                    if (c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera") return c;
                return null;
            }
        }
        public float fieldOfView { get; set; } = 60;
        public float nearClipPlane { get; set; } = 0.3f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5;
        public Color backgroundColor { get; set; } = new Color(0.192f, 0.302f, 0.475f, 0.02f);
        public RenderTexture targetTexture { get; set; }
        public int pixelWidth => targetTexture != null ? targetTexture.width : Screen.width;
        public int pixelHeight => targetTexture != null ? targetTexture.height : Screen.height;
        public float aspect => (float)pixelWidth / pixelHeight;

        // Nothing is drawn: the target is only cleared to the background colour.
        public void Render()
        {
            Envoyer("OnPreRender");
            if (targetTexture != null) targetTexture.content = backgroundColor;
            Envoyer("OnPostRender");
        }

        // only enabled scripts get the camera's messages
        void Envoyer(string n)
        {
            foreach (var m in GetComponents<MonoBehaviour>()) if (m.isActiveAndEnabled) Engine.Send(m, n);
        }

        // half height of the view at depth z (camera space, scale ignored as in Unity)
        float HalfHeight(float z) => orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);

        // screen z = depth along the view direction
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float hh = HalfHeight(v.z);
            return new Vector3((v.x / (hh * aspect) + 1) * pixelWidth / 2, (v.y / hh + 1) * pixelHeight / 2, v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float hh = HalfHeight(position.z);
            var v = new Vector3((2 * position.x / pixelWidth - 1) * hh * aspect, (2 * position.y / pixelHeight - 1) * hh, position.z);
            return transform.position + transform.rotation * v;
        }
    }

    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    // Pixels kept as 8-bit RGBA, row 0 at the bottom as in Unity
    public sealed class Texture2D : Texture
    {
        byte[] px;
        public TextureFormat format { get; private set; }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        /// <summary>
        /// mipChain is ignored: only one level of pixels is kept, where Unity would also allocate
        /// the mip levels.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { format = textureFormat; Alloc(width, height); }
        bool hasAlpha => format != TextureFormat.RGB24;

        internal void Alloc(int w, int h, TextureFormat f)
        {
            format = f; Alloc(w, h);
        }
        void Alloc(int w, int h)
        {
            width = w; height = h; px = new byte[w * h * 4];
            if (!hasAlpha) for (int i = 3; i < px.Length; i += 4) px[i] = 255;
        }
        static byte B(float f) => (byte)Math.Round(Mathf.Clamp01(f) * 255);

        public void SetPixel(int x, int y, Color c)
        {
            // Coordinates outside the texture are dropped here, whereas Unity clamps or repeats
            // them according to the texture's wrap mode.
            if (x < 0 || y < 0 || x >= width || y >= height) return;
            int i = (y * width + x) * 4;
            px[i] = B(c.r); px[i + 1] = B(c.g); px[i + 2] = B(c.b); px[i + 3] = hasAlpha ? B(c.a) : (byte)255;
        }
        // Copies from RenderTexture.active, or from the screen (Camera.main's background colour)
        public void ReadPixels(Rect source, int destX, int destY)
        {
            var rt = RenderTexture.active; var cam = rt == null ? Camera.main : null;
            Color c = rt != null ? rt.content : cam != null ? cam.backgroundColor : Color.black;
            int sw = rt != null ? rt.width : Screen.width, sh = rt != null ? rt.height : Screen.height;
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                {
                    int sx = (int)source.x + x, sy = (int)source.y + y;
                    // Pixels of the source rectangle that lie outside the screen or render texture
                    // are skipped without a message; Unity reports an error for a read out of
                    // bounds.
                    if (sx >= 0 && sy >= 0 && sx < sw && sy < sh) SetPixel(destX + x, destY + y, c);
                }
        }
        // The pixels only live on the CPU side: nothing to upload
        public void Apply() { }

        internal byte[] Raw => px;
        protected internal override Object CloneObject()
        {
            var t = (Texture2D)base.CloneObject(); t.px = (byte[])px.Clone(); return t;
        }
    }

    public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    /// <summary>Since Unity 2017.1 EncodeToPNG is an extension method in ImageConversion.</summary>
    public static class ImageConversion
    {
        // Reads the size from a PNG or JPEG header; the pixels stay blank (no decoding)
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            int w = 0, h = 0;
            if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            { w = BE(data, 16, 4); h = BE(data, 20, 4); }
            else if (data.Length > 4 && data[0] == 0xFF && data[1] == 0xD8)
                for (int i = 2; i + 9 < data.Length;)
                {
                    byte mk = data[i + 1];
                    if (data[i] != 0xFF || mk == 0xFF) i++;
                    else if (mk == 0x01 || (mk >= 0xD0 && mk <= 0xD8)) i += 2;
                    else if (mk >= 0xC0 && mk <= 0xCF && mk != 0xC4 && mk != 0xC8 && mk != 0xCC) { h = BE(data, i + 5, 2); w = BE(data, i + 7, 2); break; }
                    else i += 2 + BE(data, i + 2, 2);
                }
            // On failure the texture is left blank at 8 by 8, while Unity replaces it with a small
            // question-mark image; PNG giving ARGB32 and JPEG giving RGB24 follows Unity.
            if (w <= 0 || h <= 0) { tex.Alloc(8, 8, TextureFormat.RGBA32); return false; }
            tex.Alloc(w, h, data[0] == 0x89 ? TextureFormat.ARGB32 : TextureFormat.RGB24);
            return true;
        }
        static int BE(byte[] d, int i, int n) { int v = 0; for (int k = 0; k < n; k++) v = (v << 8) | d[i + k]; return v; }

        public static byte[] EncodeToPNG(this Texture2D tex)
        {
            bool alpha = tex.format != TextureFormat.RGB24;
            int w = tex.width, h = tex.height, bpp = alpha ? 4 : 3;
            byte[] src = tex.Raw, raw = new byte[h * (1 + w * bpp)];
            for (int y = 0, o = 0; y < h; y++)
            {
                raw[o++] = 0; // filter: none; PNG rows go top to bottom
                for (int x = 0, i = ((h - 1 - y) * w) * 4; x < w; x++, i += 4)
                    for (int c = 0; c < bpp; c++) raw[o++] = src[i + c];
            }
            var z = new MemoryStream();
            z.WriteByte(0x78); z.WriteByte(0x9C);
            using (var d = new DeflateStream(z, CompressionMode.Compress, true)) d.Write(raw, 0, raw.Length);
            uint a = 1, b = 0;
            foreach (byte v in raw) { a = (a + v) % 65521; b = (b + a) % 65521; }
            Put(z, (b << 16) | a);
            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            var hdr = new MemoryStream();
            Put(hdr, (uint)w); Put(hdr, (uint)h);
            hdr.Write(new byte[] { 8, (byte)(alpha ? 6 : 2), 0, 0, 0 }, 0, 5);
            Chunk(png, "IHDR", hdr.ToArray()); Chunk(png, "IDAT", z.ToArray()); Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        static void Put(Stream s, uint v) { for (int k = 24; k >= 0; k -= 8) s.WriteByte((byte)(v >> k)); }
        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] t = Encoding.ASCII.GetBytes(type);
            Put(s, (uint)data.Length); s.Write(t, 0, 4); s.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            foreach (var part in new[] { t, data })
                foreach (byte v in part)
                {
                    crc ^= v;
                    for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            Put(s, ~crc);
        }
    }

    public class RenderTexture : Texture
    {
        internal Color content = Color.clear; // uniform: cameras only clear it
        /// <summary>
        /// depth is ignored here; Unity uses it as the bit count of the depth buffer.
        /// </summary>
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public static RenderTexture active { get; set; }
    }

    /// <summary>OBSOLETE/REMOVED: MovieTexture was deprecated in Unity 2017.x and removed in 2018.2+ (use UnityEngine.Video.VideoPlayer); in current Unity this no longer compiles.</summary>
    [Obsolete("MovieTexture has been removed. Use VideoPlayer instead. (error in Unity 2018.2+)")]
    public sealed class MovieTexture : Texture
    {
        internal MovieTexture() { }
        public bool isPlaying { get; private set; }
        public bool loop { get; set; }
        public void Play() => isPlaying = true;
    }

    public sealed class Material : Object
    {
        Dictionary<int, object> props = new Dictionary<int, object>();
        internal Object owner; // renderer that instantiated this copy
        public Shader shader { get; set; }
        public Material(Shader shader)
        {
            this.shader = shader; name = "";
            SetColor("_Color", Color.white); SetTexture("_MainTex", null);
        }
        public Material(Material source)
        {
            shader = source.shader; name = source.name; props = new Dictionary<int, object>(source.props);
        }
        static Material def;
        internal static Material Default => def != null ? def : (def = new Material(Shader.Find("Standard")) { name = "Default-Material" });

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        // scale in xy, offset in zw, as Unity's _MainTex_ST
        Vector4 ST => props.TryGetValue(Shader.PropertyToID("_MainTex_ST"), out var v) ? (Vector4)v : new Vector4(1, 1, 0, 0);
        public Vector2 mainTextureOffset { get => new Vector2(ST.z, ST.w); set => props[Shader.PropertyToID("_MainTex_ST")] = new Vector4(ST.x, ST.y, value.x, value.y); }
        public Vector2 mainTextureScale { get => new Vector2(ST.x, ST.y); set => props[Shader.PropertyToID("_MainTex_ST")] = new Vector4(value.x, value.y, ST.z, ST.w); }

        public void CopyPropertiesFromMaterial(Material mat) { foreach (var kv in mat.props) props[kv.Key] = kv.Value; }
        public void SetTexture(int nameID, Texture value) => props[nameID] = value;
        public void SetTexture(string name, Texture value) => SetTexture(Shader.PropertyToID(name), value);
        public Texture GetTexture(int nameID) => props.TryGetValue(nameID, out var v) ? v as Texture : null;
        public Texture GetTexture(string name) => GetTexture(Shader.PropertyToID(name));
        public void SetColor(string name, Color value) => props[Shader.PropertyToID(name)] = value;
        public Color GetColor(string name) => props.TryGetValue(Shader.PropertyToID(name), out var v) && v is Color c ? c : new Color(0, 0, 0, 0);

        protected internal override Object CloneObject()
        {
            var m = (Material)base.CloneObject(); m.props = new Dictionary<int, object>(props); m.owner = null; return m;
        }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        Shader() { }
        public static Shader Find(string name)
        {
            // An unknown name always yields a new shader here, while Unity's Shader.Find returns
            // null for a shader it does not have.
            if (!shaders.TryGetValue(name, out var s) || s == null) shaders[name] = s = new Shader { name = name };
            return s;
        }
        // ids start at 1: 0 names no property
        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1;
            return id;
        }
    }

    public sealed class Sprite : Object
    {
        /// <summary>
        /// texture, rect and pivot are ignored, so the sprite holds no texture or rectangle, unlike
        /// Unity's, which keeps them.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { name = "" };
    }

    // Arrays are copied in and out, as in Unity; none is changed in place
    public sealed class Mesh : Object
    {
        Vector3[] v = new Vector3[0], n = new Vector3[0];
        Vector2[] u = new Vector2[0];
        Color[] c = new Color[0];
        int[] t = new int[0];
        internal Object owner; // mesh filter that instantiated this copy
        public Mesh() { name = ""; }
        internal Mesh(Mesh m) { v = m.v; n = m.n; u = m.u; c = m.c; t = m.t; }
        public Vector3[] vertices { get => (Vector3[])v.Clone(); set => v = (Vector3[])value.Clone(); }
        public Vector3[] normals { get => (Vector3[])n.Clone(); set => n = (Vector3[])value.Clone(); }
        public Vector2[] uv { get => (Vector2[])u.Clone(); set => u = (Vector2[])value.Clone(); }
        public Color[] colors { get => (Color[])c.Clone(); set => c = (Color[])value.Clone(); }
        public int[] triangles { get => (int[])t.Clone(); set => t = (int[])value.Clone(); }
        public int vertexCount => v.Length;
        public void Clear() { v = n = new Vector3[0]; u = new Vector2[0]; c = new Color[0]; t = new int[0]; }
        // Bounds are not exposed; the vertex order is kept
        public void RecalculateBounds() { }
        public void Optimize() { }
        // Each vertex gets the normalised sum of the unit normals of its faces (clockwise = front)
        public void RecalculateNormals()
        {
            var r = new Vector3[v.Length];
            for (int i = 0; i + 2 < t.Length; i += 3)
            {
                Vector3 f = Vector3.Cross(v[t[i + 1]] - v[t[i]], v[t[i + 2]] - v[t[i]]).normalized;
                r[t[i]] += f; r[t[i + 1]] += f; r[t[i + 2]] += f;
            }
            for (int i = 0; i < r.Length; i++) r[i] = r[i].normalized;
            n = r;
        }
        public void CombineMeshes(CombineInstance[] combine) => CombineMeshes(combine, true, true);
        /// <summary>
        /// mergeSubMeshes is ignored: this mesh has no sub-meshes, so all triangles always go into
        /// one list, where Unity would keep one sub-mesh per instance when it is false.
        /// </summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices = true)
        {
            var vs = new List<Vector3>(); var ns = new List<Vector3>(); var us = new List<Vector2>(); var cs = new List<Color>(); var ts = new List<int>();
            bool hn = false, hu = false, hc = false;
            foreach (var ci in combine)
                if (ci.mesh != null) { hn |= ci.mesh.n.Length > 0; hu |= ci.mesh.u.Length > 0; hc |= ci.mesh.c.Length > 0; }
            foreach (var ci in combine)
            {
                Mesh m = ci.mesh;
                if (m == null) continue;
                Matrix4x4 mx = useMatrices ? ci.transform : Matrix4x4.identity, nx = mx.inverse.transpose;
                foreach (int i in m.t) ts.Add(i + vs.Count);
                for (int i = 0; i < m.v.Length; i++)
                {
                    vs.Add(mx.MultiplyPoint3x4(m.v[i]));
                    if (hn) ns.Add(i < m.n.Length ? nx.MultiplyVector(m.n[i]).normalized : Vector3.zero);
                    if (hu) us.Add(i < m.u.Length ? m.u[i] : Vector2.zero);
                    if (hc) cs.Add(i < m.c.Length ? m.c[i] : Color.white);
                }
            }
            v = vs.ToArray(); n = ns.ToArray(); u = us.ToArray(); c = cs.ToArray(); t = ts.ToArray();
        }
        protected internal override Object CloneObject()
        {
            var m = (Mesh)base.CloneObject(); m.owner = null; return m;
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
        // the filter's own copy of the shared mesh, made on first access
        public Mesh mesh
        {
            get
            {
                if (sharedMesh == null) sharedMesh = new Mesh { owner = this };
                else if (sharedMesh.owner != this) sharedMesh = new Mesh(sharedMesh) { name = sharedMesh.name + " Instance", owner = this };
                return sharedMesh;
            }
            set { sharedMesh = value; if (value != null) value.owner = this; }
        }
    }

    public class Renderer : Component
    {
        Material[] slots = { Material.Default };
        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
        public Material sharedMaterial
        {
            get => slots.Length > 0 ? slots[0] : null;
            set { var s = (Material[])slots.Clone(); if (s.Length == 0) s = new Material[1]; s[0] = value; slots = s; }
        }
        public Material[] sharedMaterials { get => (Material[])slots.Clone(); set => slots = (Material[])value.Clone(); }
        public Material material { get => slots.Length > 0 ? Own(0) : null; set => sharedMaterial = value; }
        // a copy of the array of the renderer's own instances
        public Material[] materials
        {
            get { for (int i = 0; i < slots.Length; i++) Own(i); return (Material[])slots.Clone(); }
            set => sharedMaterials = value;
        }
        Material Own(int i)
        {
            Material m = slots[i];
            if (m != null && m.owner == this) return m;
            var s = (Material[])slots.Clone(); // copy on write: clones of this renderer may share the array
            s[i] = new Material(m ?? Material.Default) { name = (m ?? Material.Default).name + " (Instance)", owner = this };
            slots = s;
            return s[i];
        }
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        public Vector3 center { get; set; }
    }

    public sealed class AudioSource : Behaviour { }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
    }

    public sealed class RectTransformUtility
    {
        // Intersects the ray through the screen point with the rectangle's plane; no camera = screen-space overlay
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            Vector3 o, d;
            if (cam == null) { o = new Vector3(screenPoint.x, screenPoint.y, -100); d = Vector3.forward; }
            else
            {
                o = cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, cam.nearClipPlane));
                d = (cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, cam.nearClipPlane + 1)) - o).normalized;
            }
            Vector3 nrm = rect.rotation * Vector3.back;
            float den = Vector3.Dot(d, nrm);
            if (Math.Abs(den) < 1e-6f) return false;
            float dist = Vector3.Dot(rect.position - o, nrm) / den;
            if (dist <= 0) return false;
            worldPoint = o + d * dist;
            return true;
        }
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    /// <summary>OBSOLETE since Unity 2018.3 (use UnityEngine.Networking.UnityWebRequest); still present with a warning in Unity 6. WWW.movie was removed with MovieTexture.</summary>
    [Obsolete("Use UnityWebRequest, a fully featured replacement which is more efficient and has additional features.")]
    public class WWW
    {
        readonly string file;
        readonly byte[] data = new byte[0];
        MovieTexture mov;
        // file:// URLs are read at once; other schemes are not served
        public WWW(string url)
        {
            this.url = url;
            if (!url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) { error = "Unsupported URL"; return; }
            file = url.Substring(7);
            try { data = File.ReadAllBytes(file); }
            catch (Exception) { error = "Couldn't open file " + file; }
        }
        public string url { get; }
        /// <summary>
        /// The file is read in full by the constructor, so the request is done at once, whereas
        /// Unity's WWW completes later and isDone stays false until then.
        /// </summary>
        public bool isDone => true;
        public string error { get; }
        string baseName => Path.GetFileNameWithoutExtension(file ?? url);
        public Texture2D texture
        {
            get { var t = new Texture2D(2, 2) { name = baseName }; t.LoadImage(data); return t; }
        }
        /// <summary>REMOVED in current Unity ("MovieTexture has been removed. Use VideoPlayer instead.").</summary>
        [Obsolete("MovieTexture has been removed. Use VideoPlayer instead. (error in current Unity)")]
        public MovieTexture movie => mov ?? (mov = new MovieTexture { name = baseName });
    }
}


namespace UnityEngine.Rendering
{
    /// <summary>
    /// Only Off and On are defined; Unity also has TwoSided (2) and ShadowsOnly (3).
    /// </summary>
    public enum ShadowCastingMode { Off = 0, On = 1 }
}
