using UnityEngine;

public class clsGlobalsServices : MonoBehaviour
{
    public static clsGlobalsServices INST;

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


    public void SetGALog(string strCategory, string strAction)
    {
        Services.Analytics.LogEvent(strCategory, strAction);
    }//SetGALog()
}//CLASS
