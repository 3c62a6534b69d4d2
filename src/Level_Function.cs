/*
 * Works out the player's level from the stored experience, shows it in the attached Text and
 * stores it as "MyLevel".
 */
using UnityEngine;
using System.Collections.Generic;

public class Level_Function : MonoBehaviour
{
    public float ProgressionF = 1.07f;
    public List<float> LevelEXP = new List<float>();   //The List in where the exp for each level are Stored
    private float LevelStartEXP;                       //The exp where the Level 1 starts 
    private int smallest;

    void Start()
    {

        LevelStartEXP = 2000f;

        // Builds 120 thresholds: level 1 costs 2000 and each next level costs 5% more, for example
        // 2000, 2100, 2205.
        for (int i = 0; i < 120; i++)
        {
            if (i != 0)
            {
                LevelEXP.Add(LevelEXP[i - 1] * 1.05f);
            }

            else
            {
                LevelEXP.Add(LevelStartEXP);



            }

        }

        int myEXP = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Experience");

        // Subtracts the thresholds cumulatively and remembers the last index at which experience
        // is still left over. For example, with Experience 5000: 3000 is left after index 0, 900
        // after index 1, and the result goes negative at index 2, so smallest ends at 1 and the
        // shown level is 2.
        for (int i = 0; i < LevelEXP.Count; i++)
        {
            myEXP = myEXP - (int)LevelEXP[i];

            // The comparison is strict, so Experience of exactly 2000 leaves 0 and still gives
            // level 1.
            if (myEXP > 0)
            {
                smallest = i;

            }

        }

        smallest++;

        if (smallest < 1)
        {
            smallest = 1;
        }

        GetComponent<UnityEngine.UI.Text>().text = smallest.ToString();

        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("MyLevel", smallest);


 
    }



}
