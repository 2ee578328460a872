// Stand-in for the Unity engine's rendering types: sprites, textures, renderers, 2D physics components
// and the canvas. Nothing is drawn: a sprite is a named blank; a texture is a plain pixel array.
using System;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, name = texture?.name }; }
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public TextureFormat format { get; private set; }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width; this.height = height; this.format = format;
            pixels = new Color[width * height];
        }
        public Color GetPixel(int x, int y)
        {
            x = Math.Clamp(x, 0, width - 1); y = Math.Clamp(y, 0, height - 1);
            return pixels[y * width + x];
        }
        public void SetPixel(int x, int y, Color c)
        {
            if (x < 0 || y < 0 || x >= width || y >= height) return;
            pixels[y * width + x] = c;
        }
        public void Apply() { }
        /// <summary>No image decoder here: reads a PNG's size from its header and keeps blank pixels.</summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            pixels = new Color[width * height];
            return true;
        }
    }

    public class Material : Object { public Color color = Color.white; }
    public class Renderer : Component { public Material material = new Material(); public bool enabled = true; public int sortingOrder; }
    public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }
    public class Rigidbody2D : Component { public float mass = 1, drag, angularDrag = 0.05f, gravityScale = 1; }
    public class Collider2D : Behaviour { }
    public class PolygonCollider2D : Collider2D { public Vector2[] points = new Vector2[0]; }
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public class Canvas : Behaviour { public RenderMode renderMode; public int sortingOrder; }
    public class CanvasGroup : Behaviour { public float alpha = 1f; public bool interactable = true, blocksRaycasts = true; }
    public class Camera : Behaviour { public static Camera main; }
}

namespace UnityEngine.Rendering
{
    /// <summary>The scripts name this namespace; nothing in it is called.</summary>
    public enum ShadowCastingMode { Off, On }
}

namespace UnityEngine.Networking
{
    /// <summary>The scripts name this namespace; there is no network here, so a request fails at once.</summary>
    public class UnityWebRequest : IDisposable
    {
        public string url, error = "no network";
        public UnityWebRequest(string url) { this.url = url; }
        public void Dispose() { }
    }
}
