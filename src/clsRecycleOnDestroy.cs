/*
 * When this object is disabled, spawns a pooled explosion at its position, schedules that
 * explosion's recycle after fltLifeSpan seconds and notifies the destruction tracker if one is
 * set.
 */
using UnityEngine;


public class clsRecycleOnDestroy : MonoBehaviour
{
    public Transform THISTRANSFORM = null;
    [SerializeField]
    private clsDestructionTracking dtDestroyedType = null;
    public bool bolGoOutWithABang = true;
    [SerializeField]
    private float fltLifeSpan = 1.95f;

    private void OnDisable()
    {
        // Skipped once the quit flag is set, and also when setGoOutWithABang has switched the bang
        // off.
        if ((!clsGlobalsGameState.INST.getShuttingDown()) &&
            (this.bolGoOutWithABang))
        {
            // The spawn call runs first, and its result goes straight into the recycle call
            // together with the delay.
            clsPooledExplosions.POOL.RecyclePooledExplosion(
                this.fltLifeSpan,
                clsPooledExplosions.POOL.setSpawnPooledExplosion(
                    this.THISTRANSFORM.position
                ));
            if (this.dtDestroyedType != null)
            {
                dtDestroyedType.setImDestroyed();
            }
        }
    }//OnDisable()


    private void OnApplicationQuit()
    {
        clsGlobalsGameState.INST.setShuttingDownTrue();
    }//OnApplicationQuit()


    public void setGoOutWithABang(bool bolSwitch)
    {
        this.bolGoOutWithABang = bolSwitch;
    }//setGoOutWithABang()
}//CLASS
