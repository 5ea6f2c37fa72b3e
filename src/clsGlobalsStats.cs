using UnityEngine;

/// <summary>
/// Counts the objects destroyed in the round by type; kept for the score screen like clsGlobalsPlayer.
/// </summary>
public class clsGlobalsStats : MonoBehaviour
{
    public static clsGlobalsStats INST;
    [SerializeField]
    private int[] intDestroyed = new int[5];

    private void Awake()
    {
        if (INST)
        {
            Destroy(INST.gameObject);
        }
        INST = this;
        DontDestroyOnLoad(gameObject);
    }//Awake()


    public void setDestroyed(int intType)
    {
        intDestroyed[intType]++;
    }//setDestroyed()


    public int intGetObject(int intType)
    {
        return intDestroyed[intType];
    }//intGetObject()
}//CLASS
