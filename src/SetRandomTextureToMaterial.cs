/*
 * On each enable, assigns one texture chosen from Tex to the renderer material's property named
 * TextureName.
 */
using UnityEngine;

public class SetRandomTextureToMaterial : MonoBehaviour
{
    public string  TextureName = "_mask3";
    public Texture[] Tex;
    public Renderer render;
    void OnEnable()
    {
       
        render.material.SetTexture (TextureName ,AceHelper.GetOneFromArray(Tex));
    }
}
