using UnityEngine;

/// <summary>
/// Measures the frame rate, and keeps to the lightest building while it is low.
/// </summary>
public class clsFrameRate : MonoBehaviour
{
    public static clsFrameRate INST;
    [SerializeField]
    private int intBuildingCount = 1;
    [SerializeField]
    private float fltMinFrameRate = 25f;
    private float fltFrameRate;

    private void Awake()
    {
        INST = this;
        fltFrameRate = fltMinFrameRate;
    }//Awake()


    private void Update()
    {
        // Paused frames have no scaled time and are not measured.
        if (Time.deltaTime > 0f)
        {
            fltFrameRate = 1f / Time.deltaTime;
        }
    }//Update()


    public static int getBuildingToSpawn()
    {
        if (INST.fltFrameRate >= INST.fltMinFrameRate)
        {
            return Random.Range(0, INST.intBuildingCount);
        }
        return 0;
    }//getBuildingToSpawn()
}//CLASS
