/*
 * Holds heat blur settings in the inspector; Apply Cfg copies them into the shared CameraHeatBlur
 * instance, which restarts its ramp.
 */
using UnityEngine;

public class CameraHeatBlurCfg : MonoBehaviour
{
    public float Speed = 0.8f;
    public Texture2D NoiseTex;
    public Texture2D MaskTex;
    public float HeatTime = 0.5f;
    public float HeatForce = 0.3f;

    public float froms = 1f;
    public float tos = 0.02f;

    [ContextMenu("Apply Cfg")]
    public void ApplyCfg()
    {
        CameraHeatBlur.instance.ApplyCfg(this);
    }
}
