/*
 * Picks a shell index from clsGlobalsMeshes once at Start, or, when the rare roll passes, returns
 * a new random index on every call.
 */
using UnityEngine;


public class clsRandomShellColor : MonoBehaviour
{
    private int intShellIndex = 0;
    private bool bolRandomColor = false;
    public int intRandomChance = 1;

    private void Start()
    {
        // The roll runs from 1 to 100, so the default chance of 1 never turns on per-call
        // randomness.
        if (Random.Range(1,101) < intRandomChance)
        {
            bolRandomColor = true;
        } else
        {
            intShellIndex = clsGlobalsMeshes.getRandomShellIndex();
        }
    }//Start()

    /// <summary>
    /// If this is called before Start runs, it returns 0 because no index has been picked yet.
    /// </summary>
    public int getShell()
    {
        if (bolRandomColor)
        {
            return clsGlobalsMeshes.getRandomShellIndex();
        }
        return intShellIndex;
    }//getShell()
}//CLASS
