using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine with the player's scenes, the game server stand-in on
/// 127.0.0.1 serving the shipped data, and what the code logs captured.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected static readonly string Data = Path.Combine(AppContext.BaseDirectory, "data");
    static readonly GameServer.Server shipped = new GameServer.Server(Data);
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter log = new StringWriter();
    protected GameServer.Server server;

    protected GameTest()
    {
        Host.Reset();
        Scenes.Register();
        Ads.AdUnit.Fill = true;
        Ads.AdUnit.VideoSkipped = false;
        Umeng.Analytics.Logged.Clear();
        KHD.FlurryAnalytics.Instance.Logged.Clear();
        Use(shipped, Data);
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        if (server != shipped) server.Dispose();
    }

    void Use(GameServer.Server s, string folder)
    {
        server = s;
        Environment.SetEnvironmentVariable("WWW_HOST", s.Url);
        Environment.SetEnvironmentVariable("UMENG_ONLINE_CONFIG", Path.Combine(folder, "online_config.json"));
    }

    /// <summary>Serves these settings and online parameters from a data folder of the test's own.</summary>
    protected void Serve(string settings, string onlineConfig = "{}")
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(folder, "u3d.json"), settings);
        File.WriteAllText(Path.Combine(folder, "online_config.json"), onlineConfig);
        Use(new GameServer.Server(folder), folder);
    }

    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }

    protected bool Logged(string text) { return log.ToString().Contains(text); }

    protected static void Load(string scene, int frames = 2)
    {
        SceneManager.LoadScene(scene);
        Scenes.Run(frames);
    }

    protected static void StartServices() { Assert.True(Scenes.StartServices()); }

    /// <summary>An AdManager alone, handed these settings as InterfaceManager hands them on.</summary>
    protected static AdManager AdManagerWith(EvlanixInterface settings)
    {
        var ads = new GameObject("AdManager").AddComponent<AdManager>();
        ads.gameObject.SendMessage("HandleonInterfaceFinish", settings);
        return ads;
    }
}
