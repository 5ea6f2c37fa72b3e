using UnityEngine;

public class clsDestructionTracking : MonoBehaviour
{
    [SerializeField]
    private int intObjectType = 0;

    public void setImDestroyed()
    {
        clsGlobalsStats.INST.setDestroyed(intObjectType);
    }//setImDestroyed()
}//CLASS
