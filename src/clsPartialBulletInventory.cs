/*
 * Shows this mesh while the player's partial super attack count is at least intPartialValue, so
 * pieces with values 1, 2 and 3 appear one by one as partials build up.
 */
using UnityEngine;

public class clsPartialBulletInventory : MonoBehaviour
{
    //
    //  fractional super attack system for second wind collection
    //

    public MeshRenderer THISMESHRENDERER;
    public int intPartialValue;

    private void Update()
    {
        if (clsGlobalsPlayer.INST.getPartialSuperAttacks() >= intPartialValue)
        {
            THISMESHRENDERER.enabled = true;
        }
        else
        {
            THISMESHRENDERER.enabled = false;
        }
    }
}
