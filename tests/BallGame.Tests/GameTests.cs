/*
 * Drives the game's scenes through the test host and checks the menus, stroke drawing,
 * ball-and-cup scoring, saved progress and the level gadgets. Each test loads a scene with Load,
 * advances time with Host.RunFrame or Scenes.Run, and calls components directly or through
 * SendMessage to stand in for Unity's physics and input callbacks. It then asserts on scene names,
 * sprite names, label texts and DataManager values. PlayLevel1 and Win are shared steps:
 * PlayLevel1 chooses the level id before loading, and Win fakes the ball reaching its cup and
 * waits for the Over panel.
 */
using BallGame;
using UnityEngine;
using Xunit;

public class GameTests : GameTest
{
    /// <summary>
    /// Moves the ball onto the cup and calls the cup's trigger handler by message, because no
    /// physics contact is simulated here. It then waits for the Over panel to become active, with
    /// 30 as the RunUntil limit, and fails the test if the panel never appears.
    /// </summary>
    static void Win()
    {
        Scenes.Ball.transform.position = Scenes.Cup.transform.position;
        Scenes.Cup.SendMessage("OnTriggerEnter2D", Scenes.Ball.GetComponent<CircleCollider2D>());
        Assert.True(Scenes.RunUntil(() => Scenes.Over.gameObject.activeSelf, 30));
    }

    static void PlayLevel1()
    {
        // The id is set before Load, so it is already in place when the level scene starts.
        DataManager.SelectLevelID = 1;
        Load("Level1");
    }

    [Fact]
    public void LoadingShowsStartMenuAfterTwoSeconds()
    {
        Load("Loading", 1);
        // The frame of Start, then 1.75 s.
        for (int i = 0; i < 8; i++) Host.RunFrame(0.25f);
        Assert.Equal("Loading", Scene);
        // Eight frames of 0.25 s come to 2 s including the Start frame, and the scene must still
        // be Loading. The ninth frame passes the two-second mark, and only then must StartMenu
        // appear.
        Host.RunFrame(0.25f);
        Assert.Equal("StartMenu", Scene);
    }

    [Fact]
    public void StartMenuShowsPressedSpritesWhileMouseHeldAndEnterOpensLevelMenu()
    {
        Load("StartMenu");
        var menu = Object.FindObjectOfType<StartCanvasManager>();
        // While Mouse0 is held across a frame, both the button and the cat must show their pressed
        // sprites (suffix 1). Releasing the button and running one frame restores the suffix 0
        // sprites.
        Host.Press(KeyCode.Mouse0);
        Host.RunFrame(0.1f);
        Assert.Equal("button1", menu.startButton.sprite.name);
        Assert.Equal("cat1", menu.startCat.sprite.name);
        Host.Release(KeyCode.Mouse0);
        Host.RunFrame(0.1f);
        Assert.Equal("button0", menu.startButton.sprite.name);
        Assert.Equal("cat0", menu.startCat.sprite.name);
        // EnterButton takes effect after one frame and leads to the HomeMenu scene, which holds
        // the level menu.
        menu.EnterButton();
        Host.RunFrame(0.1f);
        Assert.Equal("HomeMenu", Scene);
    }

    [Fact]
    public void LevelMenuShowsProgressAndOpensOnlyUnlockedLevels()
    {
        // With one level passed and a best of 7 steps, level 1 is passed, level 2 is the next
        // playable level, and level 6 is locked.
        DataManager.LevelPassed = 1;
        DataManager.SetLevelBestStep(1, 7);
        Load("HomeMenu", 3);
        Assert.Equal(720, Scenes.Grid.GetComponent<RectTransform>().sizeDelta.y);
        var panel = Object.FindObjectOfType<LevelPanel>();
        panel.levelCount = 16;
        // Start is sent again so the panel rebuilds its buttons for 16 levels; the grid must stay
        // 720 high either way.
        panel.gameObject.SendMessage("Start");
        Assert.Equal(720, Scenes.Grid.GetComponent<RectTransform>().sizeDelta.y);
        LevelButton passed = Scenes.LevelButton(1), next = Scenes.LevelButton(2), locked = Scenes.LevelButton(6);
        // A passed level shows its number, the happy sprite and a best label holding 7, and shows
        // its best pane but not the highlight mark.
        Assert.Equal(new[] { "1", "happy0", "最佳：7" }, new[] { passed.levelText.text, passed.backImage.sprite.name, passed.bestLabel.text });
        Assert.True(passed.bestPane.activeSelf);
        Assert.False(passed.highMark.gameObject.activeSelf);
        // The next playable level gets the normal sprite and the highlight mark but no best pane.
        // A locked level gets empty text and the angry sprite.
        Assert.Equal("normal0", next.backImage.sprite.name);
        Assert.True(next.highMark.gameObject.activeSelf);
        Assert.False(next.bestPane.activeSelf);
        Assert.Equal(new[] { "", "angry1" }, new[] { locked.levelText.text, locked.backImage.sprite.name });

        // Touching a locked button leaves the scene unchanged. Touching a passed button loads
        // Level1 and records its id in DataManager.SelectLevelID.
        locked.TouchButton();
        Host.RunFrame(0.1f);
        Assert.Equal("HomeMenu", Scene);
        passed.TouchButton();
        Host.RunFrame(0.1f);
        Assert.Equal("Level1", Scene);
        Assert.Equal(1, DataManager.SelectLevelID);
    }

    [Fact]
    public void DrawingAStrokeMakesAFallingBodyAndCountsAStep()
    {
        PlayLevel1();
        var teach = Object.FindObjectOfType<TeachManager>().transform;
        // A single point makes no body: cloneNumber stays 0 and the teaching hint keeps unit
        // scale.
        Scenes.Draw(new Vector3(700, 400, 0));
        Host.RunFrame(0.1f);
        Assert.Equal(0, DrawingManager.cloneNumber);
        Assert.Equal(Vector3.one.ToString(), teach.localScale.ToString());

        // Three screen points make one stroke whose collider points are local and start at (0,0).
        // Steps of 72 px across and 36 px up come out as 1 and 0.5 units, so the points are (1,0)
        // and then (2,0.5).
        Scenes.Draw(new Vector3(640, 360, 0), new Vector3(712, 360, 0), new Vector3(784, 396, 0));
        Host.RunFrame(0.1f);
        Assert.Equal(1, DrawingManager.cloneNumber);
        Assert.Equal("1", Scenes.StepText.text);
        // The first real stroke sets the step label to 1 and shrinks the hint to zero scale.
        Assert.Equal(Vector3.zero.ToString(), teach.localScale.ToString());
        var stroke = Object.FindObjectOfType<LineRenderer>().GetComponent<EdgeCollider2D>();
        // The stroke is put on layer 8 with a non-kinematic Rigidbody2D, so it falls.
        Assert.Equal(8, stroke.gameObject.layer);
        Assert.False(stroke.GetComponent<Rigidbody2D>().isKinematic);
        Assert.Equal(new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(2, 0.5f) }, stroke.points);
    }

    [Fact]
    public void BallInsideItsCupOverTwoSecondsIsFinishedWithFacesSoundAndAnimator()
    {
        PlayLevel1();
        var ball = Scenes.Ball.GetComponent<BallManager>();
        Assert.Equal(Color.white, Scenes.Cup.GetComponent<SpriteRenderer>().color);
        // A falling clone of the line prefab on layer 8 is what the ball's collision handler
        // reacts to. The Collision2D is built by hand because no contact is simulated.
        var line = Object.Instantiate(Object.FindObjectOfType<DrawingManager>().lineClone);
        line.layer = 8;
        line.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -2);
        Scenes.Ball.SendMessage("OnCollisionEnter2D", new Collision2D(line));
        // The hit plays the ball's sound at once; the rotate flag and the amazing face appear only
        // after one frame.
        Assert.True(Scenes.Ball.GetComponent<AudioSource>().isPlaying);
        Host.RunFrame(0.1f);
        Assert.True(Scenes.Ball.GetComponent<Animator>().GetBool("IsRotate"));
        var face = Object.FindObjectOfType<FacePop>();
        Assert.Equal(FacePop.FaceType.amazing, face.faceType);

        // After the ball enters its cup, a Run of 2 switches the face to happy with sprite face2
        // and sets IsEnter.
        Scenes.Cup.SendMessage("OnTriggerEnter2D", Scenes.Ball.GetComponent<CircleCollider2D>());
        Scenes.Run(2);
        Assert.Equal(FacePop.FaceType.happy, face.faceType);
        Assert.Equal("face2", face.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Scenes.Ball.GetComponent<Animator>().GetBool("IsEnter"));
        // Run totals of 19 and 22 after entry bracket the moment the ball becomes finished, which
        // also clears the face.
        Scenes.Run(17);
        Assert.False(ball.IsFinish());
        Scenes.Run(3);
        Assert.True(ball.IsFinish());
        Assert.Equal(FacePop.FaceType.none, face.faceType);

        // Leaving the cup clears both isEnter and the finished state within one frame.
        Scenes.Cup.SendMessage("OnTriggerExit2D", Scenes.Ball.GetComponent<CircleCollider2D>());
        Host.RunFrame(0.1f);
        Assert.False(ball.isEnter);
        Assert.False(ball.IsFinish());
    }

    [Fact]
    public void CupMarksOnlyBallsOfItsColour()
    {
        PlayLevel1();
        // Level1's ball is not Green, so with the cup set to Green its trigger must not mark the
        // ball.
        Scenes.Cup.GetComponent<CupManager>().color = GameManager.ItemColor.Green;
        Scenes.Cup.SendMessage("OnTriggerEnter2D", Scenes.Ball.GetComponent<CircleCollider2D>());
        Assert.False(Scenes.Ball.GetComponent<BallManager>().isEnter);
    }

    [Fact]
    public void WinningShowsOverPanelOnceSavesProgressAndCountsOverAd()
    {
        // StartServices comes first so that LPADManager.Instance and the analytics log exist
        // before the level is won.
        StartServices();
        PlayLevel1();
        int ads = 0;
        LPADManager.Instance.onInterstitialClosed += () => ads++;
        // One two-point stroke means both the current and the best label read 1 step.
        Scenes.Draw(new Vector3(500, 300, 0), new Vector3(600, 300, 0));
        Win();
        Assert.Equal(new[] { "1步", "1步", "Level_1" }, new[] { Scenes.Over.currentStepLabel.text, Scenes.Over.bestStepLabel.text, Scenes.Over.levelLabel.text });
        // The win stores level 1 as passed with a best of 1 step and logs FinishLevel.
        Assert.Equal(1, DataManager.LevelPassed);
        Assert.Equal(1, DataManager.GetLevelBestStep(1));
        Assert.Contains("FinishLevel Level1", Umeng.Analytics.Logged);
        // A Run of 9 is not enough for the over interstitial to close; one more frame closes it
        // once. A single FinishLevel entry shows the win was handled once.
        Scenes.Run(9);
        Assert.Equal(0, ads);
        Host.RunFrame(0.1f);
        Assert.Equal(1, ads);
        Assert.Single(Umeng.Analytics.Logged, "FinishLevel Level1");
    }

    [Fact]
    public void BestStepAndProgressOnlyMoveForward()
    {
        // SetLevelBestStep returns true only when it stores a value: the first 5 is kept, while a
        // repeated 5 and a worse 9 are refused.
        Assert.True(DataManager.SetLevelBestStep(3, 5));
        Assert.False(DataManager.SetLevelBestStep(3, 5));
        Assert.False(DataManager.SetLevelBestStep(3, 9));
        Assert.Equal(5, DataManager.GetLevelBestStep(3));
        // Progress keeps the highest level passed, so passing 4 and then 2 leaves 4.
        DataManager.SetLevelPass(4);
        DataManager.SetLevelPass(2);
        Assert.Equal(4, DataManager.LevelPassed);
    }

    [Fact]
    public void PanelButtonsReplayReportAndChangeScenes()
    {
        PlayLevel1();
        // Loading Level1 logs three entries. After a replay, entries 3 to 5 are FailLevel plus the
        // first two start entries, and a total of 6 means StartLevelUnit is not logged again.
        Assert.Equal(new[] { "StartLevel Level1", "Event StartLevel Level:1", "Event StartLevelUnit Level:1" }, Umeng.Analytics.Logged);
        Object.FindObjectOfType<GamePanel>().ReplayButton();
        Scenes.Run(2);
        Assert.Equal("Level1", Scene);
        Assert.Equal(new[] { "FailLevel Level1", "StartLevel Level1", "Event StartLevel Level:1" }, Umeng.Analytics.Logged.GetRange(3, 3));
        Assert.Equal(6, Umeng.Analytics.Logged.Count);

        Win();
        // Next raises SelectLevelID to 2 and loads Level2. Replay reloads the current level after
        // a Run of 2, and both BackMenu and the game panel's MenuButton return to HomeMenu.
        Scenes.Over.Next();
        Host.RunFrame(0.1f);
        Assert.Equal("Level2", Scene);
        Assert.Equal(2, DataManager.SelectLevelID);
        Scenes.Over.Replay();
        Scenes.Run(2);
        Assert.Equal("Level2", Scene);
        Scenes.Over.BackMenu();
        Host.RunFrame(0.1f);
        Assert.Equal("HomeMenu", Scene);
        Load("Level1");
        Object.FindObjectOfType<GamePanel>().MenuButton();
        Host.RunFrame(0.1f);
        Assert.Equal("HomeMenu", Scene);
    }

    [Fact]
    public void LevelGadgetsActOnBodiesThatEnter()
    {
        // The gadgets are built in an empty scene and driven only by SendMessage, with no physics
        // contacts.
        var body = new GameObject("Body");
        var rig = body.AddComponent<Rigidbody2D>();
        var col = body.AddComponent<CircleCollider2D>();
        var block = new GameObject("Block") { tag = "Block" }.AddComponent<CircleCollider2D>();
        var spring = new GameObject("Spring").AddComponent<SpringBox>();
        spring.material = new PhysicsMaterial2D();
        // SpringBox hands its material to an entering collider but skips colliders tagged Block.
        spring.gameObject.SendMessage("OnTriggerEnter2D", col);
        spring.gameObject.SendMessage("OnTriggerEnter2D", block);
        Assert.Same(spring.material, col.sharedMaterial);
        Assert.Null(block.sharedMaterial);

        var weightless = new GameObject("Weightless").AddComponent<WeightlessnessBox>();
        // WeightlessnessBox sets gravity scale to 0 while isWeightlessness is true and back to 1
        // when it is false.
        weightless.gameObject.SendMessage("OnTriggerEnter2D", col);
        Assert.Equal(0, rig.gravityScale);
        weightless.isWeightlessness = false;
        weightless.gameObject.SendMessage("OnTriggerEnter2D", col);
        Assert.Equal(1, rig.gravityScale);

        var wind = new GameObject("Wind").AddComponent<WindBox>();
        // The wind pushes each body away from the box at the origin: the body at (2,0) moves along
        // x and Near at (0,0.1) along y. Sending the same collider twice must not double the push.
        body.transform.position = new Vector3(2, 0, 0);
        var near = new GameObject("Near").AddComponent<Rigidbody2D>();
        near.transform.position = new Vector3(0, 0.1f, 0);
        wind.gameObject.SendMessage("OnTriggerEnter2D", col);
        wind.gameObject.SendMessage("OnTriggerEnter2D", col);
        wind.gameObject.SendMessage("OnTriggerEnter2D", near.gameObject.AddComponent<CircleCollider2D>());
        Host.RunFrame(1);
        Assert.Equal(new Vector2(25, 0), rig.velocity);
        Assert.Equal(new Vector2(0, 300), near.velocity);
        // After the exit the body's velocity stays at (25,0) through another second, so leaving
        // the box stops the push.
        wind.gameObject.SendMessage("OnTriggerExit2D", col);
        Host.RunFrame(1);
        Assert.Equal(new Vector2(25, 0), rig.velocity);

        var enemy = new GameObject("Enemy").AddComponent<FollowFlyEnemy>();
        var enemyBody = enemy.gameObject.AddComponent<Rigidbody2D>();
        enemyBody.gravityScale = 0;
        // Of the two balls at distances 9 and 3, the enemy heads for the closer one at (0,3) with
        // a unit velocity of (0,1).
        var far = new GameObject("Far").AddComponent<Rigidbody2D>().gameObject.AddComponent<BallManager>();
        far.transform.position = new Vector3(-9, 0, 0);
        var close = new GameObject("Close").AddComponent<Rigidbody2D>().gameObject.AddComponent<BallManager>();
        close.transform.position = new Vector3(0, 3, 0);
        Host.RunFrame(0.1f);
        Assert.Equal(new Vector2(0, 1), enemyBody.velocity);
    }
}
