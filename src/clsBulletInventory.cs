/*
 * Shows this mesh only while the player's super attack count is at least intSuperAttackValue,
 * rechecked every frame.
 */
using UnityEngine;

public class clsBulletInventory : MonoBehaviour
{
    public MeshRenderer THISMESHRENDERER;
    public int intSuperAttackValue;

    private void Update()
    {
        if (clsGlobalsPlayer.INST.getSuperAttacks() >= intSuperAttackValue)
        {
            THISMESHRENDERER.enabled = true;
        }
        else
        {
            THISMESHRENDERER.enabled = false;
        }
    }
}
