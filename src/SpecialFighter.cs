/*
 * Holds a special fighter's skin index, name, accuracy and power as plain data.
 */
using UnityEngine;

public class SpecialFighter : MonoBehaviour {

	public int SkinInt;
	public string SpecialName;

	public int Accuracy;
	public int Power;

}
