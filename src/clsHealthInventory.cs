/*
 * Shows this mesh only while player health is at least intHealthValue, checked every frame; with
 * value 3, health 2 hides it.
 */
using UnityEngine;

public class clsHealthInventory : MonoBehaviour
{
    public MeshRenderer THISMESHRENDERER;
    public int intHealthValue;

    private void Update()
    {
        if (clsGlobalsPlayer.INST.getHealth() >= intHealthValue)
        {
            THISMESHRENDERER.enabled = true;
        }
        else
        {
            THISMESHRENDERER.enabled = false;
        }
    }
}
