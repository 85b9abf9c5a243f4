// The host's part (Unity is not rebuilt): builds in code the scenes that Unity would load from
// scene files, and the FacePop prefab, from the project's own components with blank sprites.
using System;
using System.Linq;
using System.Threading;
using BallGame;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    // What the scenes built last hold, for the host to act on.
    public static GameObject Services, Grid, Ball, Cup;
    public static Text StepText;
    public static OverPanel Over;

    public static void Register()
    {
        Host.SetApplication("com.example.ballgame", "1.0", RuntimePlatform.Android);
        Host.RegisterLayer("Drawing", 8);
        Host.RegisterResource("Prefabs/Effects/FacePop", FacePopPrefab());
        Host.RegisterScene("Loading", Loading);
        Host.RegisterScene("StartMenu", StartMenu);
        Host.RegisterScene("HomeMenu", HomeMenu);
        // Level design is not written: every level that the level menu offers has the one plain layout.
        for (int id = 1; id <= 20; id++) Host.RegisterScene("Level" + id, Level);
        Host.RegisterScene("ADTest", AdTestScreens);
    }

    static Sprite[] Blank(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();
    }

    static T Child<T>(GameObject parent, string name) where T : Component
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child.AddComponent<T>();
    }

    static GameObject FacePopPrefab()
    {
        var prefab = new GameObject("FacePop");
        prefab.AddComponent<SpriteRenderer>();
        prefab.AddComponent<FacePop>().spriteList = Blank("face", 3);
        return prefab;
    }

    static void Loading()
    {
        new GameObject("LoadingCanvas").AddComponent<LoadingConvasManager>();
        // iOSSystemManager and LPADManager keep this object across scene loads.
        Services = new GameObject("Services");
        Services.AddComponent<InterfaceManager>();
        Services.AddComponent<AdManager>();
        Services.AddComponent<LPADManager>();
        // Before HLAnalyst, which asks it for the update prompt once the settings arrive.
        Services.AddComponent<PopupManager>();
        Services.AddComponent<HLAnalyst>();
        Services.AddComponent<TankEvent>();
        Services.AddComponent<LPAnalysicManager>();
        Services.AddComponent<HLLocalNotificationCenter>();
        Services.AddComponent<iOSSystemManager>();
    }

    static void StartMenu()
    {
        var canvas = new GameObject("StartCanvas");
        var menu = canvas.AddComponent<StartCanvasManager>();
        menu.startButton = Child<Image>(canvas, "StartButton");
        menu.startCat = Child<Image>(canvas, "StartCat");
        menu.startButtonList = Blank("button", 2);
        menu.startCatList = Blank("cat", 2);
    }

    static void HomeMenu()
    {
        var panel = new GameObject("LevelPanel").AddComponent<LevelPanel>();
        panel.levelCount = 20;
        Grid = new GameObject("Grid");
        panel.gird = Grid.AddComponent<GridLayoutGroup>();
        panel.gridRect = Grid.AddComponent<RectTransform>();

        var template = new GameObject("LevelButton");
        template.SetActive(false);
        var button = template.AddComponent<LevelButton>();
        button.backImage = template.AddComponent<Image>();
        button.levelText = Child<Text>(template, "LevelText");
        button.bestPane = Child<Transform>(template, "BestPane").gameObject;
        button.bestLabel = Child<Text>(button.bestPane, "BestLabel");
        button.highMark = Child<Image>(template, "HighMark");
        button.spriteHappyList = Blank("happy", 4);
        button.spriteAngryList = Blank("angry", 4);
        button.spriteNormalList = Blank("normal", 4);
        panel.buttonUnitClone = template;
    }

    static void Level()
    {
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();

        var line = new GameObject("Line");
        line.SetActive(false);
        line.AddComponent<Rigidbody2D>().isKinematic = true;
        line.AddComponent<EdgeCollider2D>();
        line.AddComponent<LineRenderer>();
        new GameObject("DrawingManager").AddComponent<DrawingManager>().lineClone = line;

        new GameObject("GameManager").AddComponent<GameManager>();
        var canvas = new GameObject("GameCanvas");
        var gamePanel = Child<GamePanel>(canvas, "GamePanel");
        StepText = gamePanel.stepText = Child<Text>(gamePanel.gameObject, "StepText");
        Child<TeachManager>(canvas, "Teach");
        Over = Child<OverPanel>(canvas, "OverPanel");
        Over.gameObject.SetActive(false);
        Over.currentStepLabel = Child<Text>(Over.gameObject, "CurrentStep");
        Over.bestStepLabel = Child<Text>(Over.gameObject, "BestStep");
        Over.levelLabel = Child<Text>(Over.gameObject, "Level");
        canvas.AddComponent<GameConvasManager>().overPanel = Over;

        Ball = new GameObject("Ball");
        Ball.transform.position = new Vector3(0, 3, 0);
        Ball.AddComponent<BallManager>().hitClip = new AudioClip();
        Ball.AddComponent<SpriteRenderer>();
        Ball.AddComponent<Animator>();
        Ball.AddComponent<Rigidbody2D>();
        Ball.AddComponent<AudioSource>();
        Ball.AddComponent<CircleCollider2D>();

        Cup = new GameObject("Cup");
        Cup.transform.position = new Vector3(0, -3, 0);
        Cup.AddComponent<CupManager>().spriteRenderer = Cup.AddComponent<SpriteRenderer>();
        Cup.AddComponent<Rigidbody2D>();
        Cup.AddComponent<EdgeCollider2D>();
    }

    // The screens that a developer plays to try the ads and the analytics sample.
    static void AdTestScreens()
    {
        var screen = new GameObject("ADTest");
        screen.AddComponent<ADTest>();
        screen.AddComponent<ADTEST>();
        screen.AddComponent<Example>();
    }

    /// <summary>Plays the Loading scene until the settings have reached the services; false when they never do.</summary>
    public static bool StartServices()
    {
        SceneManager.LoadScene("Loading");
        return RunUntil(() => AdManager.Instance != null && AdManager.Instance.m_hlInterface != null);
    }

    /// <summary>Runs frames of 0.1 s until the condition holds; false when it never does.</summary>
    public static bool RunUntil(Func<bool> condition, int frames = 300)
    {
        for (int i = 0; i < frames && !condition(); i++)
        {
            Host.RunFrame(0.1f);
            Thread.Sleep(10);
        }
        return condition();
    }

    public static void Run(int frames)
    {
        for (int i = 0; i < frames; i++) Host.RunFrame(0.1f);
    }

    /// <summary>Presses the left mouse button at the first point, drags through the others, releases.</summary>
    public static void Draw(params Vector3[] points)
    {
        Host.MoveMouse(points[0]);
        Host.Press(KeyCode.Mouse0);
        foreach (Vector3 point in points)
        {
            Host.MoveMouse(point);
            Host.RunFrame(0.1f);
        }
        Host.Release(KeyCode.Mouse0);
        Host.RunFrame(0.1f);
    }

    public static LevelButton LevelButton(int id)
    {
        return Enumerable.Range(0, Grid.transform.childCount).Select(i => Grid.transform.GetChild(i).GetComponent<LevelButton>()).First(b => b.levelID == id);
    }
}
