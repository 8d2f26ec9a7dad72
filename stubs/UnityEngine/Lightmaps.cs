// Stand-in for the Unity engine's lightmap and fog settings: LightmapSettings, LightmapData,
// LightmapsMode, RenderSettings' fog, FogMode, Renderer's lightmap fields and Vector4. No baking or
// drawing here: the scene's settings are plain values that scripts save and put back.
namespace UnityEngine
{
    public struct Vector4
    {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public enum LightmapsMode { NonDirectional = 0, CombinedDirectional = 1, SeparateDirectional = 2 }

    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

    public sealed class LightmapData
    {
        public Texture2D lightmapNear { get; set; }
        public Texture2D lightmapFar { get; set; }
    }

    public static class LightmapSettings
    {
        static LightmapData[] maps = new LightmapData[0];

        /// <summary>The scene's lightmaps; renderers index into them. Setting null leaves none.</summary>
        public static LightmapData[] lightmaps
        {
            get { return maps; }
            set { maps = value ?? new LightmapData[0]; }
        }

        public static LightmapsMode lightmapsMode { get; set; }
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static Color fogColor { get; set; } = Color.gray;
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300;
    }

    public class Renderer : Component
    {
        /// <summary>The scene lightmap this renderer uses; -1 for none.</summary>
        public int lightmapIndex { get; set; } = -1;
        public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1, 1, 0, 0);
    }
}
