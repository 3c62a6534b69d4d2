/*
 * Displays an online player count fetched with WWW, shown as the parsed number plus one.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PlayerOnline : MonoBehaviour {
	
    public Text PlayersOnlineText;
    string successLogin;

    string ObscuredPrefsString; 
    string PlayerDLString; 

    public int ValueInt = 0;

	void Awake () {
        
 	}
    
    public void ExitThisScene()
    {
        ValueInt--;
    }
    

    IEnumerator Update2(WWW w)
    {
        yield return w;
        if (w.error == null)
        {
        }
    }

    IEnumerator DownloadFunc(WWW w2)
    {
        yield return w2;
        if (w2.error == null)
        {
            PlayerDLString = w2.text;
        }
        if (w2.isDone)
        {
            // Text that does not parse leaves ValueInt at 0, so the label shows 1; a body of 41
            // shows 42. A failed request reuses the last downloaded text.
            int.TryParse(PlayerDLString, out ValueInt);

            
            Debug.Log("PlayersOnlineText: "+ValueInt.ToString(""));
            PlayersOnlineText.text = (ValueInt + 1).ToString("");
        }
    }
}
