// Stand-in for the Unity engine's rendering surface: no GPU here. Shader.Find gives a placeholder
// shader, Material keeps the values set on it, Graphics.Blit records the last material blitted so a
// host can read what an image effect would draw with.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        public bool isSupported { get; set; } = true;

        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public partial class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7 }

    public class RenderTexture : Texture
    {
        public bool released { get; private set; }

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }

        public void Release() { released = true; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Shader shader { get; set; }

        public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }

        public void SetTexture(string propertyName, Texture value) { textures[propertyName] = value; }
        public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
        public float GetFloat(string propertyName) { return floats.TryGetValue(propertyName, out float f) ? f : 0; }
    }

    public static class SystemInfo
    {
        public static bool supportsImageEffects { get; set; } = true;
        /// <summary>The formats this stand-in's device can render to; a host may change it.</summary>
        public static HashSet<RenderTextureFormat> renderTextureFormats { get; } = new HashSet<RenderTextureFormat> { RenderTextureFormat.ARGB32, RenderTextureFormat.RGB565, RenderTextureFormat.Default };

        public static bool SupportsRenderTextureFormat(RenderTextureFormat format) { return renderTextureFormats.Contains(format); }
    }

    public static class Graphics
    {
        /// <summary>The material of the last Blit, for the host to read.</summary>
        public static Material lastBlitMaterial { get; private set; }

        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
            lastBlitMaterial = mat;
        }
    }
}
