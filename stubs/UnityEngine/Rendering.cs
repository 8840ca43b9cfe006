// Stand-in for the Unity engine (UnityEngine.dll): only the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GL
    {
        public static bool wireframe { get => throw null; set => throw null; }
    }

    // ---------------------------------------------------------------- rendering / assets
    public sealed class Camera : Behaviour
    {
        public static Camera main => throw null;
        public bool orthographic { get => throw null; set => throw null; }
        public float orthographicSize { get => throw null; set => throw null; }
        public float nearClipPlane { get => throw null; set => throw null; }
        public Color backgroundColor { get => throw null; set => throw null; }
        public RenderTexture targetTexture { get => throw null; set => throw null; }
        public void Render() => throw null;
        public Vector3 WorldToScreenPoint(Vector3 position) => throw null;
        public Vector3 ScreenToWorldPoint(Vector3 position) => throw null;
    }

    public class Texture : Object { }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) => throw null;
        public void ReadPixels(Rect source, int destX, int destY) => throw null;
        public void Apply() => throw null;
    }

    public enum TextureFormat { RGB24 = 3 }

    /// <summary>Since Unity 2017.1 EncodeToPNG is an extension method in ImageConversion.</summary>
    public static class ImageConversion
    {
        public static byte[] EncodeToPNG(this Texture2D tex) => throw null;
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) => throw null;
        public static RenderTexture active { get => throw null; set => throw null; }
    }

    /// <summary>OBSOLETE/REMOVED: MovieTexture was deprecated in Unity 2017.x and removed in 2018.2+ (use UnityEngine.Video.VideoPlayer); in current Unity this no longer compiles.</summary>
    [Obsolete("MovieTexture has been removed. Use VideoPlayer instead. (error in Unity 2018.2+; warning-level here so the probe compiles)")]
    public sealed class MovieTexture : Texture
    {
        public void Play() => throw null;
        public bool loop { get => throw null; set => throw null; }
    }

    public sealed class Material : Object
    {
        public Material(Material source) => throw null;
        public Texture mainTexture { get => throw null; set => throw null; }
        public Shader shader { get => throw null; set => throw null; }
        public Color color { get => throw null; set => throw null; }
        public Vector2 mainTextureOffset { get => throw null; set => throw null; }
        public Vector2 mainTextureScale { get => throw null; set => throw null; }
        public void CopyPropertiesFromMaterial(Material mat) => throw null;
        public void SetTexture(int nameID, Texture value) => throw null;
    }

    public sealed class Shader : Object
    {
        public static Shader Find(string name) => throw null;
    }

    public sealed class Sprite : Object { }

    public sealed class Mesh : Object
    {
        public Mesh() => throw null;
        public Vector3[] vertices { get => throw null; set => throw null; }
        public Vector3[] normals { get => throw null; set => throw null; }
        public Vector2[] uv { get => throw null; set => throw null; }
        public Color[] colors { get => throw null; set => throw null; }
        public int[] triangles { get => throw null; set => throw null; }
        public void Clear() => throw null;
        public void RecalculateBounds() => throw null;
        public void RecalculateNormals() => throw null;
        public void Optimize() => throw null;
        public void CombineMeshes(CombineInstance[] combine) => throw null;
    }

    public struct CombineInstance
    {
        public Mesh mesh { get => throw null; set => throw null; }
        public Matrix4x4 transform { get => throw null; set => throw null; }
    }

    public sealed class MeshFilter : Component
    {
        public Mesh mesh { get => throw null; set => throw null; }
        public Mesh sharedMesh { get => throw null; set => throw null; }
    }

    public class Renderer : Component
    {
        public Material material { get => throw null; set => throw null; }
        public Material[] materials { get => throw null; set => throw null; }
        public Material[] sharedMaterials { get => throw null; set => throw null; }
        public Rendering.ShadowCastingMode shadowCastingMode { get => throw null; set => throw null; }
        public bool receiveShadows { get => throw null; set => throw null; }
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size { get => throw null; set => throw null; }
        public Vector3 center { get => throw null; set => throw null; }
    }

    public sealed class AudioSource : Behaviour { }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get => throw null; set => throw null; }
    }

    public sealed class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint) => throw null;
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }
    /// <summary>OBSOLETE since Unity 2018.3 (use UnityEngine.Networking.UnityWebRequest); still present with a warning in Unity 6. WWW.movie was removed with MovieTexture.</summary>
    [Obsolete("Use UnityWebRequest, a fully featured replacement which is more efficient and has additional features.")]
    public class WWW
    {
        public WWW(string url) => throw null;
        public bool isDone => throw null;
        public string error => throw null;
        public Texture2D texture => throw null;
        /// <summary>REMOVED in current Unity ("MovieTexture has been removed. Use VideoPlayer instead.").</summary>
        [Obsolete("MovieTexture has been removed. Use VideoPlayer instead. (error in current Unity)")]
        public MovieTexture movie => throw null;
    }

}


namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off = 0 }
}
