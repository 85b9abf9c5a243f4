// The start (Unity is not rebuilt): starts the game server stand-in on 127.0.0.1, points WWW and
// Umeng's online parameters at it and its data, then plays once through as a person would.
using System;
using System.IO;
using BallGame;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    static void Say(string text) { Console.WriteLine("== " + text); }

    static string Scene { get { return SceneManager.GetActiveScene().name; } }

    public static int Main(string[] args)
    {
        string data = Path.Combine(AppContext.BaseDirectory, "data");
        // The using declaration closes the listener when Main returns; the server starts first
        // because the two environment variables below take its Url and data folder.
        using var server = new GameServer.Server(data);
        // These are set before Scenes.Register and before any scene loads.
        Environment.SetEnvironmentVariable("WWW_HOST", server.Url);
        Environment.SetEnvironmentVariable("UMENG_ONLINE_CONFIG", Path.Combine(data, "online_config.json"));
        Scenes.Register();
        // Only an exact first argument "ADTest" takes the ad test path; any other argument, or
        // none, plays the normal run below.
        if (args.Length > 0 && args[0] == "ADTest") return AdTest();

        SceneManager.LoadScene("Loading");
        // RunUntil runs at most 300 frames of 0.1 s and its result is not checked, so the run goes
        // on even if the start menu, the ad interface or a click log at the server never arrives.
        Scenes.RunUntil(() => Scene == "StartMenu" && AdManager.Instance.m_hlInterface != null && server.ClickLog.Count > 0);
        Say("scene " + Scene);

        var menu = UnityEngine.Object.FindObjectOfType<StartCanvasManager>();
        // Each press or release is followed by one frame, so the menu's Update sees the mouse
        // state before its sprite names are printed.
        Host.Press(KeyCode.Mouse0);
        Host.RunFrame(0.1f);
        Say("mouse held: " + menu.startButton.sprite.name + ", " + menu.startCat.sprite.name);
        Host.Release(KeyCode.Mouse0);
        Host.RunFrame(0.1f);
        Say("mouse released: " + menu.startButton.sprite.name + ", " + menu.startCat.sprite.name);
        menu.EnterButton();
        // Scenes.Grid is set only when the HomeMenu scene is built, so that scene must be loaded
        // within these three frames for the next line to work.
        Scenes.Run(3);
        Say("scene " + Scene + ", grid height " + Scenes.Grid.GetComponent<RectTransform>().sizeDelta.y);
        // Scenes.LevelButton uses First, which throws when no grid child has that levelID.
        LevelButton first = Scenes.LevelButton(1), last = Scenes.LevelButton(20);
        Say("level 1: text '" + first.levelText.text + "', " + first.backImage.sprite.name + ", mark " + first.highMark.gameObject.activeSelf);
        Say("level 20: text '" + last.levelText.text + "', " + last.backImage.sprite.name);
        last.TouchButton();
        Host.RunFrame(0.1f);
        Say("tap on locked level 20: scene " + Scene);
        first.TouchButton();
        Scenes.Run(2);
        Say("tap on level 1: scene " + Scene);

        // Draw runs one frame per point while the button is held, so DrawingManager gathers up to
        // three points, and on the release frame, with at least two, it makes one stroke and
        // raises cloneNumber by one.
        Scenes.Draw(new Vector3(500, 300, 0), new Vector3(640, 280, 0), new Vector3(780, 300, 0));
        Host.RunFrame(0.1f);
        Say("one stroke drawn: steps " + Scenes.StepText.text);

        // As physics would: the stroke falls on the ball, and the ball rolls into its cup.
        var stroke = UnityEngine.Object.FindObjectOfType<LineRenderer>().gameObject;
        // The stroke is the clone that DrawingManager made active and non-kinematic; its downward
        // velocity and the collision message stand in for the fall.
        stroke.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -2);
        Scenes.Ball.SendMessage("OnCollisionEnter2D", new Collision2D(stroke));
        // The ball is put on the cup's position, (0, -3) in the Level layout, before the cup gets
        // the trigger message.
        Scenes.Ball.transform.position = Scenes.Cup.transform.position;
        Scenes.Cup.SendMessage("OnTriggerEnter2D", Scenes.Ball.GetComponent<CircleCollider2D>());
        Scenes.RunUntil(() => Scenes.Over.gameObject.activeSelf);
        Say("won: " + Scenes.Over.levelLabel.text + ", steps " + Scenes.Over.currentStepLabel.text + ", best " + Scenes.Over.bestStepLabel.text);
        // Eleven frames, 1.1 s of game time, run before the saved values are read.
        Scenes.Run(11);
        Say("saved: LevelPassed " + DataManager.LevelPassed + ", best step of level 1 " + DataManager.GetLevelBestStep(1));
        Scenes.Over.Next();
        Scenes.Run(2);
        Say("next: scene " + Scene + ", steps " + Scenes.StepText.text);
        return 0;
    }

    // dotnet run --project player -- ADTest: the ad test screens and the analytics sample, each button once.
    static int AdTest()
    {
        // The result of StartServices is not checked, so the screens load even if the settings
        // never arrive.
        Scenes.StartServices();
        SceneManager.LoadScene("ADTest");
        Scenes.Run(2);
        Say("scene " + Scene);
        // The buttons are pressed in this order with one frame after each, so the banner is shown
        // twice and then hidden.
        foreach (string label in new[] { "ShowAdmobBanner", "ShowFaceBanner", "HideBanner", "ShowAdmobFull", "ShowFaceBookFull", "ShowUnityFull", "ShowVungleFull", "StartLevel", "FinishLevel" })
        {
            Say("button " + label);
            Host.ClickButton(label);
            Host.RunFrame(0.1f);
        }
        var hooks = UnityEngine.Object.FindObjectOfType<ADTEST>();
        // The hooks are called back to back with no frame run between them.
        foreach (Action hook in new Action[] { hooks.ShowAdmob, hooks.ShowGDT, hooks.ShowUnity, hooks.ShowVungle, hooks.ShowAdmobBanner, hooks.ShowGDTBanner })
        {
            Say("hook " + hook.Method.Name);
            hook();
        }
        return 0;
    }
}
