/*
 * Steps a material's main texture offset through the listed offsets, one entry per frame, and
 * wraps back to the first entry after the last.
 */
using UnityEngine;

public class clsBlinkMaterial : MonoBehaviour
{
    public Material mtMaterial;
    public Vector2[] v2Offset;
    private int intCount = 0;

    // Update is called once per frame
    void Update()
    {
        mtMaterial.SetTextureOffset("_MainTex", v2Offset[intCount]);
        intCount++;

        if(intCount>=v2Offset.Length)
        {
            intCount = 0;
        }
    }
}
