/*
 * Saves a prefab's baked lighting from the scene it was baked in and puts it back later. SaveData
 * copies the global fog settings, the lightmap mode, each lightmap's near and far textures, and
 * each child renderer's lightmap index and scale-offset into serializable fields. LoadData writes
 * all of these back into RenderSettings and LightmapSettings, rebuilding the LightmapData array
 * from the two texture lists. UnLoadData empties the scene's lightmaps.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps a prefab's baked lighting: the scene's fog and lightmaps and each child renderer's place
/// in them, saved from the scene it was baked in and put back when the prefab is used.
/// </summary>
public class PrefabLightmapData : View {
    [System.Serializable]
    public struct FogInfo {
        public bool fog;
        public FogMode fogMode;
        public Color fogColor;
        public float fogDensity;
        public float fogStartDistance;
        public float fogEndDistance;
    }

    [System.Serializable]
    public class RendererInfo {
        public Renderer renderer;
        public int lightmapIndex;
        public Vector4 lightmapOffsetScale;
    }

    public FogInfo fogInfo;
    public List<RendererInfo> m_RendererInfo = new List<RendererInfo>();
    /// <summary>
    /// SaveData never fills this array. LoadData rebuilds it from lightmapNear and lightmapFar,
    /// which hold the textures between saving and loading.
    /// </summary>
    public LightmapData[] lightmapData;
    public LightmapsMode lightmapsMode;
    /// <summary>
    /// Both lists are filled in step, one entry per scene lightmap. Index i in each belongs to the
    /// same lightmap, and a saved renderer's lightmapIndex points at that i.
    /// </summary>
    public List<Texture2D> lightmapNear = new List<Texture2D>();
    public List<Texture2D> lightmapFar = new List<Texture2D>();

    /// <summary>Records the scene's fog and lightmaps and the child renderers' lightmap places.</summary>
    public void SaveData() {
        fogInfo = new FogInfo {
            fog = RenderSettings.fog,
            fogMode = RenderSettings.fogMode,
            fogColor = RenderSettings.fogColor,
            fogDensity = RenderSettings.fogDensity,
            fogStartDistance = RenderSettings.fogStartDistance,
            fogEndDistance = RenderSettings.fogEndDistance,
        };
        lightmapsMode = LightmapSettings.lightmapsMode;
        // Fresh lists replace the old ones, so saving twice does not pile up entries.
        lightmapNear = new List<Texture2D>();
        lightmapFar = new List<Texture2D>();
        foreach (LightmapData data in LightmapSettings.lightmaps) {
            lightmapNear.Add(data.lightmapNear);
            lightmapFar.Add(data.lightmapFar);
        }
        m_RendererInfo = new List<RendererInfo>();
        foreach (Renderer r in GetComponentsInChildren<Renderer>(true)) {
            RendererInfo info = new RendererInfo();
            info.renderer = r;
            info.lightmapIndex = r.lightmapIndex;
            info.lightmapOffsetScale = r.lightmapScaleOffset;
            m_RendererInfo.Add(info);
        }
    }

    /// <summary>Puts the saved fog, lightmaps and renderer places back into the scene.</summary>
    public void LoadData() {
        RenderSettings.fog = fogInfo.fog;
        RenderSettings.fogMode = fogInfo.fogMode;
        RenderSettings.fogColor = fogInfo.fogColor;
        RenderSettings.fogDensity = fogInfo.fogDensity;
        RenderSettings.fogStartDistance = fogInfo.fogStartDistance;
        RenderSettings.fogEndDistance = fogInfo.fogEndDistance;

        // The longer list sets the count so that no texture is dropped. For example, 3 near and 2
        // far textures give 3 entries, the third with no far texture.
        int n = System.Math.Max(lightmapNear.Count, lightmapFar.Count);
        lightmapData = new LightmapData[n];
        for (int i = 0; i < n; i++) {
            LightmapData data = new LightmapData();
            if (i < lightmapNear.Count) data.lightmapNear = lightmapNear[i];
            if (i < lightmapFar.Count) data.lightmapFar = lightmapFar[i];
            lightmapData[i] = data;
        }
        LightmapSettings.lightmapsMode = lightmapsMode;
        LightmapSettings.lightmaps = lightmapData;

        foreach (RendererInfo info in m_RendererInfo) {
            if (info.renderer == null) continue;    // 已销毁的跳过
            // The saved index is meaningful only because the lightmaps were just set in the same
            // order they were saved in.
            info.renderer.lightmapIndex = info.lightmapIndex;
            info.renderer.lightmapScaleOffset = info.lightmapOffsetScale;
        }
    }

    /// <summary>Clears the scene's lightmaps.</summary>
    public void UnLoadData() {
        // Fog and each renderer's index and scale-offset are left unchanged.
        LightmapSettings.lightmaps = new LightmapData[0];
    }
}
