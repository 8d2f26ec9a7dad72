/*
 * Base for full-screen camera effects: subclasses check hardware support, build a hidden material
 * from the assigned shader and blit through it in OnRenderImage, while OnDestroy frees the
 * material and any render texture.
 */
using UnityEngine;


public class CameraEffectBase : MonoBehaviour 
{
    public Shader shader; 
    protected Material mat;
    protected RenderTexture rtt;
    protected RenderTextureFormat format;
    
    public virtual bool CheckSupport() 
	{

        // Both this shader and image effects in general must be supported.
        return  shader.isSupported && SystemInfo.supportsImageEffects;
	}
    protected void MakeMaterial() 
	{
        mat = new Material(shader);
        // HideAndDontSave keeps the material out of the scene and out of automatic unloading, so
        // OnDestroy has to destroy it explicitly.
        mat.hideFlags = HideFlags.HideAndDontSave;
	}
    protected void SetSuitableFormat() 
    {
        if (SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.RGB565))
        {
            format = RenderTextureFormat.RGB565;
        }
        else
        {
            format = RenderTextureFormat.Default;
        }
    }
    protected virtual void OnRenderImage(RenderTexture src, RenderTexture dst) 
	{
	}
    protected virtual void OnDestroy()
    {
        if(mat!=null)
        {
            DestroyImmediate(mat);
            mat = null;
        }
        if(rtt!=null)
        {
            rtt.Release();
        }
        if(shader!=null)
        {
            shader = null;
        }
    }
}
