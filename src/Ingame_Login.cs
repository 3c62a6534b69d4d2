/*
 * Keeps a Google Play Games sign-in going and shows the signed-in player's name and avatar in the
 * UI. Start activates the platform, then Update polls the authentication state every frame. While
 * signed out, it starts one sign-in attempt; on success the callback fills in the name and avatar
 * and then calls Authenticate to re-initialise the platform with saved games enabled. While signed
 * in, Update copies the user name each frame and sets the avatar once an image is available.
 * ReLogin is a public entry point that runs the same sign-in flow on demand, and LoggedIN exposes
 * the current state to other scripts.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class Ingame_Login : MonoBehaviour
{
    /// <summary>
    /// Main avatar image; G_Play_Image3 always gets the same sprite so both places show the same
    /// picture.
    /// </summary>
    public Image G_Play_Image;
    public Image G_Play_Image3;

    public Text PlayerName_Text;
    public Text PlayerScoreBoard_Text;

    /// <summary>
    /// Set only once a sprite has actually been assigned, so the avatar keeps being retried on
    /// later frames until the local user's image has loaded.
    /// </summary>
    private bool UpdatePicOnce;
    private bool UpdateNameOnce;
    private bool once;
    /// <summary>
    /// Guards Update so only one Authenticate call is issued. Nothing shown clears it, so after a
    /// failed attempt Update does not ask again and ReLogin is the way to retry.
    /// </summary>
    private bool SignInStarted;
    private Texture2D MyAvatar;
    public bool LoggedIN;

    void Start()
    {
        PlayGamesPlatform.Activate();
    }

    void Update()
    {
        if (PlayGamesPlatform.Instance.IsAuthenticated()) // true when it is signed in
        {
            LoggedIN = true;

            // The name is rewritten every frame while signed in, so both text fields follow the
            // local user's current name.
            if (Social.localUser.userName != null)
            {
                PlayerName_Text.text = Social.localUser.userName;
                PlayerScoreBoard_Text.text = PlayerName_Text.text;
            }

            if (!UpdatePicOnce && Social.localUser.image != null)
            {
                Texture2D texture = Social.localUser.image;
                // The sprite covers the whole texture with a centred pivot (0.5, 0.5).
                G_Play_Image.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                G_Play_Image.gameObject.SetActive(true);
                G_Play_Image.color = Color.white;
                G_Play_Image3.sprite = G_Play_Image.sprite;

                if(G_Play_Image3.sprite)
                {
                    UpdatePicOnce = true;
                }
            }
        }
        else // user is not signed in
        {
            LoggedIN = false;

            if (SignInStarted) return;
            SignInStarted = true;
            Social.localUser.Authenticate((bool success) =>
            {

                if (success)
                {
                    PlayerName_Text.text = Social.localUser.userName;
                    PlayerScoreBoard_Text.text = PlayerName_Text.text;

                    Texture2D texture = Social.localUser.image;
                    // A null image keeps the previous sprite, but the image object is still shown
                    // and tinted white.
                    if (texture != null) G_Play_Image.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                    G_Play_Image.gameObject.SetActive(true);
                    G_Play_Image.color = Color.white;
                    G_Play_Image3.sprite = G_Play_Image.sprite;

                    LoggedIN = true;
                    // Runs only after a successful sign-in and re-initialises the platform with a
                    // saved-games configuration.
                    Authenticate();

                }
                else
                {
                    LoggedIN = false;

                }

            });

        }
    }

    /// <summary>
    /// Downloads an avatar from a URL into both images and stores the URL under "MyUrl". The loop
    /// body sets once to true on its first pass, so the loop runs a single time and any later call
    /// does nothing.
    /// </summary>
    private IEnumerator Get_Other_Player_Image(string Avatar_URL)
    {
        if (!once)
        {
            while (!once)
            {
                if (!once)
                {
                    WWW www = new WWW(Avatar_URL);
                    yield return www;

                    MyAvatar = www.texture;
                    G_Play_Image.sprite = Sprite.Create(MyAvatar, new Rect(0, 0, MyAvatar.width, MyAvatar.height), new Vector2(0.5f, 0.5f));
                    G_Play_Image.gameObject.SetActive(true);
                    G_Play_Image.color = Color.white;
                    G_Play_Image3.sprite = G_Play_Image.sprite;
                    CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("MyUrl", Avatar_URL);

                    once = true;

                }
            }
        }

    }


    /// <summary>
    /// Builds a configuration with saved games enabled, installs it as the platform instance's
    /// configuration and activates the platform again.
    /// </summary>
    public void Authenticate()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .EnableSavedGames()
            .Build();

        PlayGamesPlatform.InitializeInstance(config);
        // Activate the Google Play Games platform
        PlayGamesPlatform.Activate();

    }

    public void ReLogin()
    {
        PlayGamesPlatform.Activate();

        // Only starts a sign-in when the local user is not already authenticated; otherwise the
        // call only activates the platform.
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    LoggedIN = true;

                    Texture2D texture = Social.localUser.image;
                    if (texture != null) G_Play_Image.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                    G_Play_Image.gameObject.SetActive(true);
                    G_Play_Image.color = Color.white;
                    G_Play_Image3.sprite = G_Play_Image.sprite;

                    Authenticate();

                }

            });

        }
    }


}
