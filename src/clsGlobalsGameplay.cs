using UnityEngine;

public class clsGlobalsGameplay : MonoBehaviour
{
    public static clsGlobalsGameplay INST;
    [SerializeField]
    private float fltSpawnFrequency = 1f;

    private void Awake()
    {
        if (INST)
        {
            Destroy(gameObject);
        }
        else
        {
            INST = this;
        }
    }//Awake()


    public float getSpawnFrequency()
    {
        return fltSpawnFrequency;
    }//getSpawnFrequency()
}//CLASS
