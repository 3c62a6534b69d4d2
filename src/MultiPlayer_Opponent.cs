/*
 * Shows the remote opponent in a multiplayer match. CreateOpponent applies the received appearance
 * values to one of the character objects and fills the name, level, flag and avatar widgets.
 * UpdateScore turns the opponent's reported hit count into added points and copies the totals to
 * the win board. CreateHimOnce lets the appearance setup run only once, while the avatar download
 * starts on every call that has a non-empty URL. ResetOpponent clears the score state between
 * matches, and ColorSwitchFunc must run after ColorSwitchInt is set because CreateOpponent reads
 * HairColorSetup straight after calling it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI; 

public class MultiPlayer_Opponent : MonoBehaviour {
	
	public List<GameObject> AllAvaibleChars = new List<GameObject>();
	/// <summary>
	/// Filled in Awake with the names "Ball0" to "Ball19", so a BallInt passed to CreateOpponent
	/// must lie between 0 and 19.
	/// </summary>
	public List<string> AllAvaibleBalls = new List<string>(); 
	
	public Material[] Cloth_Material;
	public bool InGameBool; 
	public bool MainMenuBool; 
	public GameObject Player2_GO; 
	
	public GameObject PlayerMesh; 
	
	public GameObject[] HairsList; 
	public int HairCounter;
	
	public GameObject GlasseMesh; 
	public GameObject GlassesGO; 
	
	public Image G_Play_Image_Player2;
	
	public Image G_Play_Image_Player4;
	
	
	
	public int Player2_Integer; 
	
	
	public Material Player2BallMaterial; 
	
	public Text Player2ScoreBoardName; 
	public Text Player2NameText;
	
	
	public Text Player2_LevelText2; 
	public Image Player2FlagImage2; 
	
	public bool CreateHimOnce; 
	bool SpecialCharBool; 
	
	/// <summary>
	/// Captured once in Awake, so each height change is computed from the starting scale and
	/// repeated calls don't compound.
	/// </summary>
	Vector3 StartScale;
	
	void Awake () 
	{ 
		for(int i = 0; i < 20; i++)
		{ 
			AllAvaibleBalls.Add("Ball" + i.ToString()); 
		}
		
		// AllAvaibleChars must hold at least one entry when Awake runs, or this index throws.
		StartScale = AllAvaibleChars[0].transform.localScale; 
	
	}
	
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Runs its setup block only while CreateHimOnce is false. It hides every character, activates
	/// one and then sets that character's skin, tattoo, cloth, hair, glasses and ball textures,
	/// followed by the level, name and flag widgets. The avatar request at the end sits outside the
	/// guard, so later calls can still start it.
	/// </summary>
	public void CreateOpponent(int SkinInt, int TattooInt, int ClothInt, int HairStyleInt, int HairColorInt, int GlassesInt, int PlayerInt, 
	                           int BallInt, string Avatar_URL, int Player2Level, string Playe2Name, string ContryCodePlayer2)
	{
		if(CreateHimOnce == false)
		{ 
			for(int i = 0; i < AllAvaibleChars.Count; i++)
			{ 
				AllAvaibleChars[i].SetActive(false); 
			}
			
			
			// Any PlayerInt above 1 is shown with character slot 0 and sets SpecialCharBool, which
			// forces the tattoo index to 0 further down.
			if(PlayerInt > 1)
			{ 
				PlayerInt = 0; 
				SpecialCharBool = true; 
				// Only the Y scale changes. For example, SkinInt 17 gives StartScale.y * 190/178,
				// about 1.067 times the starting height. The checks run in order and a later match
				// overwrites an earlier one, so SkinInt 14 with HairStyleInt 25 ends at 169/178.
				if(SkinInt == 14)
				{ 
					AllAvaibleChars[0].transform.localScale = new Vector3(StartScale.x, StartScale.y * 183f/178f, StartScale.z); 
				}
				if(HairStyleInt == 25)
				{ 
					AllAvaibleChars[0].transform.localScale = new Vector3(StartScale.x, StartScale.y * 169f/178f, StartScale.z); 
				}
				if(SkinInt == 11)
				{ 
					AllAvaibleChars[0].transform.localScale = new Vector3(StartScale.x, StartScale.y * 168f/178f, StartScale.z); 
				}
				if(SkinInt == 12)
				{ 
					AllAvaibleChars[0].transform.localScale = new Vector3(StartScale.x, StartScale.y * 185f/178f, StartScale.z); 
				}
				if(SkinInt == 13)
				{ 
					AllAvaibleChars[0].transform.localScale = new Vector3(StartScale.x, StartScale.y * 182f/178f, StartScale.z); 
				}
				if(SkinInt == 17)
				{ 
					AllAvaibleChars[0].transform.localScale = new Vector3(StartScale.x, StartScale.y * 190f/178f, StartScale.z); 
				}
				if(SkinInt == 15)
				{ 
					AllAvaibleChars[0].transform.localScale = new Vector3(StartScale.x, StartScale.y * 170f/178f, StartScale.z); 
				}
				if(SkinInt == 16)
				{ 
					AllAvaibleChars[0].transform.localScale = new Vector3(StartScale.x, StartScale.y * 172f/178f, StartScale.z); 
				}
				
				
			}
			else
			{ 
				SpecialCharBool = false; 
			}
			// PlayerInt must be a valid index here; only values above 1 are remapped.
			AllAvaibleChars[PlayerInt].SetActive(true); 
			Player2_GO = AllAvaibleChars[PlayerInt];
			
			
			// -10 is the value MultiplayerController.SkinsInt starts with and returns to in
			// OnLeftRoom, so the skin texture is left as it is until a state packet has arrived.
			if(SkinInt != -10)
			{ 
				Texture SkinTex = Resources.Load("Skins/Skin " + SkinInt) as Texture;
				// Material slot 0 takes the skin and tattoo textures and slot 1 takes the cloth.
				// Reading Renderer.materials gives this renderer its own material instances.
				PlayerMesh.GetComponent<Renderer>().materials[0].SetTexture ("_DiffuseBase", SkinTex);
			
			}
			
			
			if(SpecialCharBool == false)
			{ 
			Texture TattooTex = Resources.Load("Tattoos/Tattoo" + TattooInt) as Texture;
			PlayerMesh.GetComponent<Renderer>().materials[0].SetTexture ("_Overlay2", TattooTex);
			}
			else
			{ 
				Texture TattooTex = Resources.Load("Tattoos/Tattoo" + 0) as Texture;
				PlayerMesh.GetComponent<Renderer>().materials[0].SetTexture ("_Overlay2", TattooTex);
			}
			
			
			Texture ClothTex = Resources.Load("Cloth/Cloth" + ClothInt) as Texture;
			PlayerMesh.GetComponent<Renderer>().materials[1].SetTexture ("_MainTex", ClothTex);
			
			
			HairCounter = HairStyleInt; 
			
			// Hair style 0 activates no hair object; any other value must be a valid index into
			// HairsList.
			if(HairCounter != 0)
			{ 
				HairsList[HairCounter].SetActive(true); 
			}
			
			
			
			// ColorSwitchFunc reads ColorSwitchInt, so this assignment has to come first.
			ColorSwitchInt = HairColorInt; 
			
			ColorSwitchFunc();
			
			if(HairCounter != 0)
			{ 
				// HairColorSetup holds whatever ColorSwitchFunc left in it, which is the previous
				// colour when the index had no case.
				HairsList[HairStyleInt].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
			}
			
			int GlassesCounter2 = GlassesInt;  
			
			
			// Glasses value 0 hides the glasses object, but the "Glasses0" texture below is still
			// loaded and applied.
			if(GlassesCounter2 == 0)
			{ 
				GlassesGO.SetActive(false); 
			}
			else
			{ 
				GlassesGO.SetActive(true); 

			}
			
			
			Texture GlassesTex = Resources.Load("Glasses/Glasses" + GlassesCounter2.ToString()) as Texture;
			GlasseMesh.GetComponent<Renderer>().materials[0].SetTexture ("_MainTex", GlassesTex);
			
			
			// Player2BallMaterial is a material reference, so the new texture shows on every
			// renderer that uses it.
			Player2BallMaterial.SetTexture("_MainTex", Resources.Load("Balls/" + AllAvaibleBalls[BallInt]) as Texture); 
			
			// Alpha 0 keeps the avatar image invisible until Get_Other_Player_Image sets the
			// colour back to white.
			G_Play_Image_Player2.color = new Color(1f, 1f, 1f, 0f); 
			
			
			Player2_LevelText2.text = Player2Level.ToString(); 
			
			// An empty name is shown as "GUEST" on both name labels.
			if(Playe2Name != string.Empty)
			{ 
				Player2ScoreBoardName.text = Playe2Name; 
				Player2NameText.text = Playe2Name; 
			}
			else
			{ 
				Playe2Name = "GUEST"; 
				Player2ScoreBoardName.text = Playe2Name; 
				Player2NameText.text = Playe2Name; 
				
			}
			
			
			
			
			if(ContryCodePlayer2 != string.Empty)
			{ 
				Player2FlagImage2.sprite = Resources.Load("Flags/" + ContryCodePlayer2, typeof(Sprite)) as Sprite;
				
				Debug.Log ("YEEEH"); 
				
				// A country code with no matching sprite leaves the sprite null, so the "Flags/XX"
				// sprite is used instead, as it is for an empty code.
				if(!Player2FlagImage2.sprite)
				{ 
					Player2FlagImage2.sprite = Resources.Load("Flags/XX", typeof(Sprite)) as Sprite; 
				}
			}
			else
			{ 
				Player2FlagImage2.sprite = Resources.Load("Flags/XX", typeof(Sprite)) as Sprite; 
			}
			CreateHimOnce = true; 
			
		}
		
		
		// This runs even when CreateHimOnce is already true, so each call with a URL starts the
		// coroutine again.
		if(Avatar_URL != string.Empty)
		{ 
			StartCoroutine(Get_Other_Player_Image(Avatar_URL)); 
		}
		
	}
	
	
	/// <summary>
	/// Set once an avatar sprite has reached the second image. Nothing in this file clears it, so
	/// only the first successful download per component is applied.
	/// </summary>
	bool once; 
	
	
	private Texture2D User_Image_Player2;
	//! Gets and sets the Image of the Opponent
	IEnumerator Get_Other_Player_Image(string Avatar_URL)
	{ 
		// Each pass downloads the URL with WWW, waits for it and builds a sprite from the whole
		// texture with a centred pivot. It shows the sprite on the first image and copies it to
		// the second. The loop repeats the request until that copy is non-null.
		if(once == false)
		{ 
			while(once == false)
			{ 
				WWW www = new WWW(Avatar_URL);
				yield return www;
				
				User_Image_Player2 = www.texture; 
			
				G_Play_Image_Player2.sprite = Sprite.Create (
					User_Image_Player2,
					new Rect(0f, 0f, User_Image_Player2.width, User_Image_Player2.height),
					new Vector2(0.5f, 0.5f)
					
					);
			
				G_Play_Image_Player2.gameObject.SetActive(true); 
			
				G_Play_Image_Player2.color = Color.white; 
			
				G_Play_Image_Player4.sprite = G_Play_Image_Player2.sprite; 
			
				if(G_Play_Image_Player4.sprite)
				{ 
				
					once = true;
				}
			}
		}
	}
	
	
	
	
	
	public GameObject MultiPlayer_WinBoard_GO; 
	
	
	
	public Text Player2_Score_Text; 
	public Text Player2_Multiplier_Text; 
	
	public GameObject[] Player2_Arrows; 
	
	
	public int CalcInt; 
	
	public int HitPointsDif; 
	public int Player2TotalScore; 
	public int OldHitPoints; 
	
	
	public Text Add_Score_text_player2; 
	
	/// <summary>
	/// Adds points only for hits gained since the last call. For example, OldHitPoints 3, Score 5,
	/// Multiplier 2 and ExtraMultiplier 0 (raised to 1) give CalcInt = 2*25*2*1 = 100, which is
	/// added to Player2TotalScore and shown in the popup text.
	/// </summary>
	public void UpdateScore(int Score, int ShootsStarted, int ShootsHitted, int Multiplier, int MultiplierCounter, int ExtraMultiplier)
	{
		
		if(Score > OldHitPoints)
		{
			HitPointsDif = Score - OldHitPoints; 
		
			// The outer check already makes the difference positive, so this test always passes
			// here.
			if(HitPointsDif != 0)
			{ 
				if(ExtraMultiplier < 1)
				{ 
					ExtraMultiplier =  1; 
				}
				
				CalcInt = HitPointsDif*25 * Multiplier * ExtraMultiplier; 
				Player2TotalScore += CalcInt;
				
			}
			
			Update_P2_ScoreText(); 
		}
		
		// The baseline follows Score even when Score drops, so the next increase is counted from
		// the lower value.
		OldHitPoints = Score; 
		
		// Turns the arrows on for the first MultiplierCounter entries and off for the rest. For
		// example, a counter of 3 with 5 arrows turns arrows 3 and 4 off and 0 to 2 on. A negative
		// counter turns every arrow off.
		for(int i = Mathf.Max(MultiplierCounter, 0); i < Player2_Arrows.Length; i++)
		{ 
			Player2_Arrows[i].SetActive(false); 
		}
		
		for(int i2 = 0; i2 < MultiplierCounter && i2 < Player2_Arrows.Length; i2++)
		{ 
			Player2_Arrows[i2].SetActive(true);
		}
		
		Player2_Score_Text.text = Player2TotalScore.ToString(); 
		
		Player2_Multiplier_Text.text = "x" + Multiplier.ToString(); 
		
		// MultiPlayer_winBoard.ShowWinBoard reads these three values to compare the players at the
		// end.
		MultiPlayer_WinBoard_GO.GetComponent<MultiPlayer_winBoard>().TotalScoreInt_Player22 = Player2TotalScore; 
		
		
		MultiPlayer_WinBoard_GO.GetComponent<MultiPlayer_winBoard>().TotalShotsInt_Player2 = ShootsStarted; 
		
		MultiPlayer_WinBoard_GO.GetComponent<MultiPlayer_winBoard>().HitShotsInt_Player2 = ShootsHitted; 
		
		
		// Cleared only after Update_P2_ScoreText has displayed it.
		CalcInt = 0; 
		
	}
	
	
	void Update_P2_ScoreText()
	{ 
		// Plays the popup animation and shows the points just added; it relies on CalcInt still
		// holding them.
		Add_Score_text_player2.GetComponent<Animator>().Play("AddPlayer2Points"); 
		Add_Score_text_player2.text = CalcInt.ToString(); 
		
	}
	
	
	
	/// <summary>
	/// Clears the score fields, arrows, labels and win-board totals. It leaves CreateHimOnce alone,
	/// so the opponent's appearance is not rebuilt.
	/// </summary>
	public void ResetOpponent()
	{ 
		OldHitPoints = 0; 
		HitPointsDif = 0; 
		Player2TotalScore = 0; 
		
		for(int i = 0; i < Player2_Arrows.Length; i++)
		{ 
			Player2_Arrows[i].SetActive(false);
		}
		
		Player2_Score_Text.text = Player2TotalScore.ToString(); 
		
		Player2_Multiplier_Text.text = "x1"; 
		
		
		MultiPlayer_WinBoard_GO.GetComponent<MultiPlayer_winBoard>().TotalShotsInt_Player2 = 0; 
		
		MultiPlayer_WinBoard_GO.GetComponent<MultiPlayer_winBoard>().TotalScoreInt_Player22 = 0; 
		
		MultiPlayer_WinBoard_GO.GetComponent<MultiPlayer_winBoard>().HitShotsInt_Player2 = 0; 
		
		
	}
	
	
	public int ColorSwitchInt; 
	Color HairColorSetup;
	/// <summary>
	/// Maps hair colour indices 0 to 14 to fixed opaque colours, with 0 and 1 giving the same
	/// colour. Any other index prints a message and keeps the previous HairColorSetup.
	/// MultiplayerController replaces received values above 14 with 6.
	/// </summary>
	public void ColorSwitchFunc () 
	{
		switch (ColorSwitchInt) 
		{ 	
		case 14: 
			HairColorSetup = new Color(0.27058824f, 0.69019608f, 0.27058824f, 1f); 
			break;
		case 13: 
			HairColorSetup = new Color(0.1372549f, 0.1372549f, 0.77254903f, 1f); 
			break;	
		case 12: 
			HairColorSetup = new Color(0.63137257f, 0.14901961f, 0.69803923f, 1f); 
			break;	
		case 11: 
			HairColorSetup = new Color(0.7176471f, 0.6509804f, 0.61960787f, 1f); 
			break;	
		case 10: 
			HairColorSetup = new Color(0.64705884f, 0.41960785f, 0.27450981f, 1f); 
				break;		
		case 9: 
				HairColorSetup = new Color(0.5882353f, 0.09803922f, 0.09803922f, 1f); 
				break;
		case 8:
				HairColorSetup = new Color(0.5529412f, 0.2901961f, 0.2627451f, 1f); 
				break;
		case 7:
				HairColorSetup = new Color(0.70980394f, 0.32156864f, 0.22352941f, 1f); 
				break;
		case 6:
				HairColorSetup = new Color(0.050980393f, 0.050980393f, 0.050980393f, 1f); 
				break;
		case 5:
				HairColorSetup = new Color(0.3254902f, 0.23921569f, 0.20784314f, 1f); 
				break;
		case 4:
				HairColorSetup = new Color(0.5058824f, 0.39607844f, 0.30980393f, 1f); 
				break;
		case 3:
				HairColorSetup = new Color(0.654902f, 0.52156866f, 0.41568628f, 1f); 
				break;
		case 2:
				HairColorSetup = new Color(0.69803923f, 0.6745098f, 0.41568628f, 1f); 
				break;
		case 1:
				HairColorSetup = new Color(1f, 0.9137255f, 0.6627451f, 1f); 
				break;
		case 0:
				HairColorSetup = new Color(1f, 0.9137255f, 0.6627451f, 1f); 
				break;
		default:
				print("Incorrect RandomHit Int!"); 
				break;
			
		}
	}
	
	
	
}
