using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The round's score, health and super attacks. The newest instance wins and outlives the scene
/// load, so the score screen reads the round just played and the next round starts fresh.
/// </summary>
public class clsGlobalsPlayer : MonoBehaviour
{
    public static clsGlobalsPlayer INST;
    public Text txtPlayerScoreText;
    [SerializeField]
    private int intHealth = 3;
    [SerializeField]
    private int intSuperAttacks = 1;
    [SerializeField]
    private int intPointsPerPartial = 10;
    [SerializeField]
    private int intPartialsPerSuperAttack = 3;
    private int intScore = 0;
    private int intPartialSuperAttacks = 0;
    private int intPointsToPartial = 0;
    private string strKeyHighScore = "highscore";

    private void Awake()
    {
        if (INST)
        {
            Destroy(INST.gameObject);
        }
        INST = this;
        DontDestroyOnLoad(gameObject);
    }//Awake()


    public void setAddPoints(int intPoints)
    {
        intScore += intPoints;
        if (intScore > getHighScore())
        {
            PlayerPrefs.SetInt(strKeyHighScore, intScore);
            PlayerPrefs.Save();
        }

        // Every intPointsPerPartial points earn a partial; a full set of partials makes a super
        // attack.
        intPointsToPartial += intPoints;
        while (intPointsToPartial >= intPointsPerPartial)
        {
            intPointsToPartial -= intPointsPerPartial;
            intPartialSuperAttacks++;
            if (intPartialSuperAttacks >= intPartialsPerSuperAttack)
            {
                intPartialSuperAttacks = 0;
                intSuperAttacks++;
            }
        }
    }//setAddPoints()


    public void setTakeDamage()
    {
        // The round ends once, when health reaches 0.
        if (intHealth > 0)
        {
            intHealth--;
            if (intHealth == 0)
            {
                clsGlobalsGameState.INST.setLoadNextScene();
            }
        }
    }//setTakeDamage()


    public bool setUseSuperAttack()
    {
        if (intSuperAttacks > 0)
        {
            intSuperAttacks--;
            return true;
        }
        return false;
    }//setUseSuperAttack()


    public int getScore() { return intScore; }
    public int getHighScore() { return PlayerPrefs.GetInt(strKeyHighScore, 0); }
    public int getHealth() { return intHealth; }
    public int getSuperAttacks() { return intSuperAttacks; }
    public int getPartialSuperAttacks() { return intPartialSuperAttacks; }
}//CLASS
