/*
 * Stores the system region's two-letter ISO code when the script starts.
 */
using UnityEngine;
using System.Globalization;

public class CountryDetection1 : MonoBehaviour {

	public string countryCode;

	void Start () {
		countryCode = RegionInfo.CurrentRegion.TwoLetterISORegionName;
	}
}
