/*
 * Holds an item's shop price, accuracy and name, which BuyCloth reads.
 */
using UnityEngine;

public class ClothScript : MonoBehaviour {

	public int Price;
	public int Accuracy;
	public string ClothName;
}
