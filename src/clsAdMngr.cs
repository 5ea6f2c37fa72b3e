using UnityEngine;

public class clsAdMngr : MonoBehaviour
{
    public static clsAdMngr AD;
    public int intRoundsPlayed = 0;
    [SerializeField]
    private int intRoundsBetweenAds = 3;

    private void Awake()
    {
        // The first instance keeps the count across scenes; a later copy removes its own object.
        if (AD)
        {
            Destroy(gameObject);
        }
        else
        {
            AD = this;
            DontDestroyOnLoad(gameObject);
        }
    }//Awake()


    public bool GetAdReady()
    {
        return (intRoundsPlayed >= intRoundsBetweenAds) && Services.Ads.IsReady();
    }//GetAdReady()


    public bool ShowAd()
    {
        intRoundsPlayed = 0;
        Services.Ads.Show(clsGlobalsGameState.INST.setLoadNextScene);
        return true;
    }//ShowAd()
}//CLASS
