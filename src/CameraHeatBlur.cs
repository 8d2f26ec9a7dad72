/*
 * Ramps a heat-haze blur in or out: ApplyParams derives the range from froms and tos, Update moves
 * a timer from froms toward tos and sends the resulting strength to the shader until it turns
 * itself off, and OnRenderImage blits through the material. CameraHeatBlurCfg reaches it through
 * the static instance.
 */
using UnityEngine;




public class CameraHeatBlur : CameraEffectBase
{
    public static CameraHeatBlur instance { get; private set; } 
    public float Speed = 0.8f;
    public Texture2D NoiseTex;
    public Texture2D MaskTex;
    public float HeatTime = 0.5f;
    public float HeatForce = 0.3f;



    private float timeduration = 1f;

    [Tooltip("大于0的数且不等于tos")]
    public float froms = 1f;
    [Tooltip("大于0的数且不等于froms")]
    public float tos = 0.02f;

    private float max=0;
    private float min=0;
    private float len=0;

    private bool isout;
    void Awake()
    {
        instance = this;

        // Falls back to a lookup by name when no shader is assigned in the inspector.
        shader = shader != null ? shader : Shader.Find("Hidden/HeatBlur");
        if (!CheckSupport())
        {
            Destroy(this);
            return;
        }
        
        MakeMaterial();
        ApplyParams();
    }

    void ApplyParams() 
    {
        SetParams();
        // max and min are the larger and smaller of froms and tos; e.g. froms 1 and tos 0.02 give
        // max 1, min 0.02, len 0.98.
        max = froms > tos ? froms : tos;
        min = froms + tos - max;
        len = max - min;
        timeduration = froms;
        isout = froms > tos;
    }

    void SetParams()
    {
        if (mat == null)
        {
            return;
        }
        mat.SetTexture("_NoiseTex", NoiseTex);
        mat.SetTexture("_MaskTex", MaskTex);
        mat.SetFloat("_HeatTime", HeatTime);
    }

    void OnEnable()
    {
        timeduration = froms;
        isout = froms > tos;
    }
    void Update()
    {
        if ((timeduration > tos && isout) || (timeduration < tos && !isout))
        {
            timeduration -= (isout ? Time.deltaTime * Speed : -Time.deltaTime * Speed);

            // state is 0 at max and 1 at min. Doubling and clamping reaches full strength halfway:
            // a timer of 0.51 with max 1 and len 0.98 gives 0.5, doubled to 1.
            float state = (max - timeduration) / len;
            state = Mathf.Min(state * 2, 1f);
            mat.SetFloat("_HeatForce", state * HeatForce);
        }
        else
        {
            enabled = false;
        }
    }
    protected override void OnRenderImage(RenderTexture src, RenderTexture dst)
    {
        mat.SetFloat("_Duration", timeduration);
        Graphics.Blit(src, dst, mat);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    public void ApplyCfg(CameraHeatBlurCfg cfg) 
    {
        if (cfg == null) 
        {
            return;
        }
        Speed = cfg.Speed;
        NoiseTex = cfg.NoiseTex;
        MaskTex = cfg.MaskTex;
        HeatTime = cfg.HeatTime;
        HeatForce = cfg.HeatForce;

        froms = cfg.froms;
        tos = cfg.tos;

        ApplyParams();

        // Turns Update back on so the ramp runs again after it has stopped.
        enabled = true;
    }
}
