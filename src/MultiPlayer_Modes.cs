/*
 * Selects one of four multiplayer stakes with left and right buttons. The index is clamped to
 * 0..3, and the matching entry fee (5, 25, 100 or 250) is written to ObscuredPrefs under EntyFee,
 * the key Matchmaker reads on quit and pause.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class MultiPlayer_Modes : MonoBehaviour
{

    public int GameModeInt;
    public int EntyFeeInt;
    // Use this for initialization
    void Start()
    {
        // Right then Left from 0 moves to 1 and back to 0, writing fee 25 and then 5, so EntyFee
        // holds the first mode's fee after start.
        GameModeInt = 0;

        Game_Mode_Right();
        Game_Mode_Left();


    }
    //INDEX POINTER LEFT
    public void Game_Mode_Left()
    {
        GameModeInt--;
        // Clamp: pressing left at index 0 stays at 0 and writes fee 5 again.
        if (GameModeInt < 0)
        {
            GameModeInt = 0;
        }
        if (GameModeInt == 0)
        {
            EntyFeeInt = 5;
            ObscuredPrefs.SetInt("EntyFee", 5);

        }
        if (GameModeInt == 1)
        {
            EntyFeeInt = 25;
            ObscuredPrefs.SetInt("EntyFee", 25);
        }
        if (GameModeInt == 2)
        {
            EntyFeeInt = 100;
            ObscuredPrefs.SetInt("EntyFee", 100);
        }
        if (GameModeInt == 3)
        {
            EntyFeeInt = 250;
            ObscuredPrefs.SetInt("EntyFee", 250);
        }

    }


    //INDEX POINTER RICHT
    public void Game_Mode_Right()
    {
        GameModeInt++;
        // Clamp at 3, so pressing right on the top mode keeps fee 250.
        if (GameModeInt > 3)
        {
            GameModeInt = 3;
        }

        if (GameModeInt == 0)
        {
            EntyFeeInt = 5;
            ObscuredPrefs.SetInt("EntyFee", 5);

        }
        if (GameModeInt == 1)
        {
            EntyFeeInt = 25;
            ObscuredPrefs.SetInt("EntyFee", 25);
        }
        if (GameModeInt == 2)
        {
            EntyFeeInt = 100;
            ObscuredPrefs.SetInt("EntyFee", 100);
        }
        if (GameModeInt == 3)
        {
            EntyFeeInt = 250;
            ObscuredPrefs.SetInt("EntyFee", 250);
        }
    }




}
