/*
 * Computes the player's total power and accuracy percentages and shows them in two UI texts. A
 * selected character that carries SpecialPlayers supplies its own base stats; otherwise accuracy
 * starts from the stored cloth boost and power from zero. Experience and the chosen ball's stats
 * are added in both cases. The totals are written back to ObscuredPrefs, where projectileTargeter
 * reads TotalACCURACY at start.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class TotalStatsWindow : MonoBehaviour
{
    public Your_Player_Ingame PlayerSelectionScript;
    public Text AccuracyText;
    public Text PowerText;
    public int ClothInt;
    public int BallStatsInt;
    public int PlayerPowerInt;
    public int PlayerAccuarcyInt;
    public int Power;
    public int AccuarcyInt;
    public SelectionBall SelectionBallScript;
    public void CalcIt()
    {
        AccuarcyInt = 0;
        Power = 0;
        // Unity's implicit bool conversion makes this a presence check for the SpecialPlayers
        // component on the selected character.
        if (PlayerSelectionScript.AllAvaibleChars[PlayerSelectionScript.NewPlayer_Int].gameObject.GetComponent<SpecialPlayers>())
        {
            Power += PlayerSelectionScript.AllAvaibleChars[PlayerSelectionScript.NewPlayer_Int].gameObject.GetComponent<SpecialPlayers>().PowerInt;
            AccuarcyInt += PlayerSelectionScript.AllAvaibleChars[PlayerSelectionScript.NewPlayer_Int].gameObject.GetComponent<SpecialPlayers>().AccuracyInt;

            int XP_Int = ObscuredPrefs.GetInt("Experience");
            if (XP_Int > 800000)
            {
                XP_Int = 800000;
            }

            // Experience is capped at 800000 and then integer-divided, so the bonus ranges from 0
            // to 40. For example, 500000 gives 25, and anything below 20000 gives 0.
            XP_Int = XP_Int / 20000;

            AccuarcyInt += XP_Int;
            Power += XP_Int;
        }
        else
        {
            // In this branch accuracy is overwritten rather than added to, and power gets only the
            // experience bonus. With ClothBoost 10, 500000 XP, ball Prezission 20 and Speed 15,
            // the totals are accuracy 55 and power 40.
            AccuarcyInt = ObscuredPrefs.GetInt("ClothBoost");

            int XP_Int = ObscuredPrefs.GetInt("Experience");
            if (XP_Int > 800000)
            {
                XP_Int = 800000;
            }

            XP_Int = XP_Int / 20000;

            AccuarcyInt += XP_Int;
            Power += XP_Int;
        }

        AccuarcyInt += SelectionBallScript.AllAvaibleBalls[SelectionBallScript.YourBallInt].GetComponent<SuperBall>().Prezission;


        Power += SelectionBallScript.AllAvaibleBalls[SelectionBallScript.YourBallInt].GetComponent<SuperBall>().Speed;

        PowerText.text = "POWER: " + Power.ToString() + "%";
        AccuracyText.text = "ACCURACY: " + AccuarcyInt.ToString() + "%";

        // These stored totals are the values other scripts read, so CalcIt must run before them
        // for new selections to count.
        ObscuredPrefs.SetInt("TotalPOWER", Power);
        ObscuredPrefs.SetInt("TotalACCURACY", AccuarcyInt);



    }
}
