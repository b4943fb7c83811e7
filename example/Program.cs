using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part. It sets the save folder, creates the Start scene, hands the
/// stand-in each scene's objects as the game loads it, runs frames until the first scene after
/// Init is entered, and prints the save data.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string saveFolder = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "catroom-save");
        Host.Reset(Path.GetFullPath(saveFolder));
        Host.LogToConsole = Environment.GetEnvironmentVariable("CATROOM_LOG") == "1";
        Console.WriteLine("save folder: " + Application.persistentDataPath);

        string entered = null;
        Host.SceneHook = scene =>
        {
            Console.WriteLine("scene: " + scene);
            entered = scene;
            Scenes.Build(scene);
        };
        Host.Open("Start");

        int frames = 0;
        while (entered != "Main" && entered != "LoginBonus" && frames++ < 30 * 120) Host.Step();
        Host.Run(30);
        Host.Quit();

        var player = PlayerDateManager.Instance;
        Console.WriteLine("user ID: " + UserIDManager.Instance.userID + ", first start-up: " + ApplicationStatus.Instance.FirstApplictionStartUpDate);
        Console.WriteLine("stamina: " + player.PlayerStamina + ", hearts: " + player.HeartNum);
        Console.WriteLine("stamps: " + StampDateManager.Instance.GetStampNum() + ", cards: " + StampDateManager.Instance.GetCardNum());
        for (int id = 1; id <= ItemDateManager.Instance.GetAllItemNum(); id++)
            Console.WriteLine("item " + id + ": " + ItemDateManager.Instance.GetItemNumberOfPossession(id));
        foreach (int id in NekoDateManager.Instance.GetNekoIDArray())
            if (NekoDateManager.Instance.GetIsReleaseFlag(id)) Console.WriteLine("released cat: " + NekoDateManager.Instance.GetNekoName(id));
        Console.WriteLine("tutorial 1 finished: " + player.TutorialFlag1 + ", login day: " + PlayerPrefs.GetString("LOGINDAY", "-"));
        foreach (var e in Host.Exceptions) Console.WriteLine("exception: " + e.Message);
        return Host.Exceptions.Count == 0 && (entered == "Main" || entered == "LoginBonus") ? 0 : 1;
    }
}
