/*
 * Runs a local GameServer on a free port for each test and points the game at it through
 * environment variables. Each test then loads MainMenu and reads back the progress row stored for
 * a device. Rows are slash-separated key/value pairs, posted with InsertBSS or UpdateBSS and read
 * with DownloadBSS. The tests check when the menu uploads or downloads progress, which keys it
 * restores, the full-version grant, and behaviour with the server down.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Host;
using UnityEngine;
using Xunit;
using static Scene;

public class ServerTests : GameTest
{
    static readonly HttpClient client = new HttpClient();
    readonly GameServer server;

    public ServerTests()
    {
        // Binding port 0 makes the OS pick a free loopback port, which is released and then given
        // to the GameServer.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        server = new GameServer(port);
        // BSS_URL directs the game's requests to this server, and ANDROID_ID is the device id
        // those requests carry.
        Environment.SetEnvironmentVariable("BSS_URL", "http://127.0.0.1:" + port);
        Environment.SetEnvironmentVariable("ANDROID_ID", "device1");
    }

    public override void Dispose() { server.Dispose(); base.Dispose(); }

    string Post(string page, string device, string progress = null)
    {
        var form = new Dictionary<string, string> { { "DeviceID", device } };
        if (progress != null) form["GameProgress"] = progress;
        // Blocks until the reply arrives and returns its body. For DownloadBSS.php the body is the
        // device's stored row.
        return client.PostAsync("http://127.0.0.1:" + server.Port + "/" + page, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
    }

    static void Menu(bool fullVersion = false, bool notSoFast = false)
    {
        Commands.Start("Training");
        // The override runs the normal MainMenu setup and then sets the version flags on the
        // Progress object's AndroidID. It must be registered before Commands.Scene loads the menu.
        Engine.RegisterScene("MainMenu", () =>
        {
            Scenes.MainMenu();
            AndroidID progress = Engine.FindAny("Progress").GetComponent<AndroidID>();
            progress.FullVersionBool = fullVersion;
            progress.FullVersionNotSoFastBool = notSoFast;
        });
        Commands.Scene("MainMenu");
        // The wait gives the menu's server requests time to complete.
        Commands.Wait(0.1f);
    }

    [Fact]
    public void FirstRunInsertsTheProgressForEachDevice()
    {
        PlayerPrefs.SetInt("Gold", 300);
        PlayerPrefs.SetInt("Skins", 4);
        Menu();
        // On a first run the upload starts with Gold and Experience, leaves out Skins, and keeps
        // local Gold unchanged.
        Assert.StartsWith("Gold/300/Experience/0/", Post("DownloadBSS.php", "device1"));
        Assert.DoesNotContain("Skins", Post("DownloadBSS.php", "device1"));
        Assert.Equal(1, PlayerPrefs.GetInt("FirstTimeUpload"));
        Assert.Equal(300, PlayerPrefs.GetInt("Gold"));
        Environment.SetEnvironmentVariable("ANDROID_ID", "device2");
        PlayerPrefs.SetInt("FirstTimeUpload", 0);
        PlayerPrefs.SetInt("Gold", 40);
        // A second device gets its own row, and device1's row is left as it was.
        Menu();
        Assert.StartsWith("Gold/40/", Post("DownloadBSS.php", "device2"));
        Assert.StartsWith("Gold/300/", Post("DownloadBSS.php", "device1"));
    }

    [Fact]
    public void AReinstalledGameGetsTheListedKeysBack()
    {
        Post("InsertBSS.php", "device1", "Gold/900/Skins/3/SuperBall5/1/");
        Menu();
        // The stored row is copied into prefs only for the keys the game lists, so Skins 3 on the
        // server stays 0 locally.
        Assert.Equal(900, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("SuperBall5"));
        Assert.Equal(0, PlayerPrefs.GetInt("Skins"));
        Assert.StartsWith("Gold/900/", Post("DownloadBSS.php", "device1"));
    }

    [Fact]
    public void AnEmptyDownloadChangesNothing()
    {
        // With an empty stored row, local Gold stays 70 and the row stays empty, so nothing is
        // uploaded either.
        Post("UpdateBSS.php", "device1", "");
        PlayerPrefs.SetInt("Gold", 70);
        Menu();
        Assert.Equal(70, PlayerPrefs.GetInt("Gold"));
        Assert.Equal("", Post("DownloadBSS.php", "device1"));
    }

    [Fact]
    public void LaterRunsUploadTheCurrentProgress()
    {
        Post("InsertBSS.php", "device1", "Gold/1/");
        // With FirstTimeUpload already 1, the row is overwritten with current prefs, and
        // MultiPlayerWins is written last.
        PlayerPrefs.SetInt("FirstTimeUpload", 1);
        PlayerPrefs.SetInt("Gold", 700);
        PlayerPrefs.SetInt("MultiPlayerWins", 4);
        Menu();
        Assert.Contains("Gold/700/", Post("DownloadBSS.php", "device1"));
        Assert.EndsWith("MultiPlayerWins/4/", Post("DownloadBSS.php", "device1"));
    }

    [Fact]
    public void FullVersionGrantsItsGoodsOnceAndUploadsThem()
    {
        PlayerPrefs.SetInt("Gold", 50);
        Menu(fullVersion: true);
        Assert.True(Active("FullVersion"));
        // The full version adds 200 to the 50 Gold and sets two item flags, and the uploaded row
        // shows the new values.
        Assert.Equal(250, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("Cloth19Store"));
        Assert.Equal(1, PlayerPrefs.GetInt("NoCommercial"));
        string row = Post("DownloadBSS.php", "device1");
        Assert.StartsWith("Gold/250/", row);
        Assert.Contains("Cloth19Store/1/NoCommercial/1/", row);
    }

    [Fact]
    public void NotSoFastSendsNothing()
    {
        // With notSoFast set there is no upload, no FullVersion object and no first-upload marker.
        Menu(fullVersion: true, notSoFast: true);
        Assert.Equal("", Post("DownloadBSS.php", "device1"));
        Assert.False(Active("FullVersion"));
        Assert.Equal(0, PlayerPrefs.GetInt("FirstTimeUpload"));
    }

    [Fact]
    public void WithTheServerDownTheMenuLoadsAndProgressStays()
    {
        // With the server disposed every request fails, yet the menu shows Gold 80, loses no pref
        // and logs no error.
        server.Dispose();
        PlayerPrefs.SetInt("Gold", 80);
        PlayerPrefs.SetInt("FirstTimeUpload", 1);
        List<string> before = Commands.Prefs();
        Menu();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal("80", Text("GoldText"));
        Assert.Empty(before.Except(Commands.Prefs()));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AvatarDownloadsTheSavedPictureOnce()
    {
        string png = Path.GetTempFileName();
        byte[] header = { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 64, 0, 0, 0, 32 };
        File.WriteAllBytes(png, header);
        PlayerPrefs.SetString("MyUrl", new Uri(png).AbsoluteUri);
        Menu();
        UnityEngine.UI.Image avatar = Script<UnityEngine.UI.Image>("Avatar");
        Assert.Equal(64, avatar.sprite.texture.width);
        Assert.Equal(32, avatar.sprite.texture.height);
        Assert.Equal(Color.white.ToString(), avatar.color.ToString());
        File.Delete(png);
        // After the file is deleted and MyUrl cleared, reloading the menu leaves the avatar with
        // no sprite.
        PlayerPrefs.SetString("MyUrl", "");
        avatar.color = Color.black;
        Commands.Scene("MainMenu");
        Assert.Null(Script<UnityEngine.UI.Image>("Avatar").sprite);
    }
}
