/*
 * Drives the game's scripts frame by frame and checks what they leave: the loaded level, saved
 * preferences, the time scale, HUD texts, the controls of the last OnGUI pass and the lines
 * written to standard output. The constructor resets the engine, registers Scenes.Build and sends
 * console output to a StringWriter that Lines searches. Input helpers set a touch or a key and
 * then run one frame, because Engine.Frame clears input at its end; pressing a control by name
 * needs a frame already run, so that GUI.drawn holds the current screen.
 */
using System.IO;
using System.Linq;
using RptEngine;
using UnityEngine;
using Xunit;

// Runs the game's scripts on the stand-in engine, the scenes built as the example builds them.
// The engine is static, so the tests of this one class run one at a time, each from a clean engine.
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // Reset clears sceneBuilder, so the builder is registered after it.
        Engine.Reset();
        Engine.sceneBuilder = Scenes.Build;
        System.Console.SetOut(output);
    }

    /// <summary>
    /// At the default 0.02 s and time scale 1, 50 frames make one second of game time.
    /// </summary>
    static void Frames(int count, float length = 0.02f)
    {
        for (int i = 0; i < count; i++) Engine.Frame(length);
    }

    static void Open(string level, int currentLevel = 1)
    {
        // CurrentLevel is saved before the load; the one frame after it runs the new objects'
        // Start.
        PlayerPrefs.SetInt("CurrentLevel", currentLevel);
        Engine.Load(level);
        Frames(1);
    }

    // Touches the control of the last OnGUI pass that shows this texture or text, for one frame.
    static void Press(string shown)
    {
        // First throws when nothing drawn matches; the touch lands one pixel inside the control's
        // top left corner, in the same top-left coordinates as GUI rectangles.
        var control = GUI.drawn.First(c => c.texture == shown || c.text == shown);
        Engine.Press(control.rect.x + 1, control.rect.y + 1);
        Frames(1);
    }

    static void PressPauseButton()
    {
        // 40 from the right and 30 from the top: on 1000 by 500 that is x 960 and, from the
        // bottom, y 470, inside the pause button's inset of 940 to 990 by 440 to 490.
        Engine.Press(Screen.width - 40, 30);
        Frames(1);
    }

    static void HoldEscape(int frames)
    {
        // Frame clears keys at its end, so the key is held again before each frame; GetKeyDown is
        // true only in the first, when lastKeys lacks it.
        for (int i = 0; i < frames; i++) { Engine.Hold(KeyCode.Escape); Frames(1); }
    }

    static T One<T>() { return Engine.All<T>().First(); }

    string[] Lines(string part) { return output.ToString().Split('\n').Where(l => l.Contains(part)).ToArray(); }

    static PausedGameControl PauseControl()
    {
        var control = Scenes.New<PausedGameControl>("PausedGameControl");
        control.btn = new Button[0];
        return control;
    }

    [Fact]
    public void MainMenuShowsAdvertsAndOpensUnlockedLevelsAndExit()
    {
        Engine.Load("MainMenu");
        Frames(1);
        Assert.Single(Lines("loadAd"));
        Press("btnMore");
        Assert.Equal(2, Lines("loadAd").Length);
        // With no Level2 key saved, the locked button is drawn and pressing it stays on the menu.
        Press("btnLevel2_UnActive");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Press("btnLevel1");
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal("LoadingGame", Application.loadedLevelName);

        // Saving Level2 unlocks it; Open with 0 lets the test see the press set CurrentLevel to 2.
        PlayerPrefs.SetInt("Level2", 1);
        Open("MainMenu", 0);
        Press("btnLevel2");
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal("LoadingGame", Application.loadedLevelName);

        Open("MainMenu");
        Press("btnExit");
        Assert.Equal("Exit", Application.loadedLevelName);
        Open("MainMenu");
        HoldEscape(2);
        Assert.Equal("Exit", Application.loadedLevelName);
    }

    [Fact]
    public void ExitPromptQuitsOrGoesBack()
    {
        Open("Exit");
        Press("btnNo");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Open("Exit");
        HoldEscape(2);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Open("Exit");
        Press("btnYes");
        Assert.True(Engine.quitAsked);
        Assert.Single(Lines("Quit"));
    }

    [Fact]
    public void LoadingOpensTheSavedLevelOnly()
    {
        // With 3 saved the loading scene reaches Level3 within Open's one frame; with 0 it still
        // stays after two more frames.
        Open("LoadingGame", 3);
        Assert.Equal("Level3", Application.loadedLevelName);
        Open("LoadingGame", 0);
        Frames(2);
        Assert.Equal("LoadingGame", Application.loadedLevelName);
    }

    [Fact]
    public void LevelCountsDownAndIsWonOrLost()
    {
        Open("Level1");
        // Open's frame takes nothing off the clock: 50 frames of 0.02 s bring 60 down to 59.
        Frames(50);
        Assert.Equal(59f, One<GUITimer>().iTime, 3);
        // Gold at 4 equals the four stars, which wins: Level2 is unlocked, time stops and the
        // complete screen is drawn.
        One<GoldGUI>().iGold = 4;
        Frames(1);
        Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains(GUI.drawn, c => c.texture == "tLevelComplete");

        Open("Level1");
        // With the limit cut to 1 s, 55 frames run past it and the losing screen shows; Escape
        // then brings the pause menu while time stays stopped.
        One<Level1>().fMaxLevelTime = 1;
        Frames(55);
        Assert.Contains(GUI.drawn, c => c.texture == "tLosing");
        HoldEscape(1);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains(GUI.drawn, c => c.texture == "btnRestart");
    }

    [Fact]
    public void EscapeOpensThePauseMenu()
    {
        Open("Level1");
        // The key is held only during the first of the two frames; the menu is in GUI.drawn after
        // the second.
        Engine.Hold(KeyCode.Escape);
        Frames(2);
        Assert.Contains(GUI.drawn, c => c.texture == "btnResume");
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void StarIsPickedUpWithinThreeUnits()
    {
        Open("Level1");
        var car = One<JControlledCar>().transform;
        // The first star is at z 10: 6.9 is 3.1 away and is not picked, 7 is exactly 3 away and
        // is.
        car.position = new Vector3(0, 0, 6.9f);
        Frames(1);
        Assert.Equal(0, One<GoldGUI>().iGold);
        Assert.False(One<AudioSource>().isPlaying);
        car.position = new Vector3(0, 0, 7);
        Frames(1);
        Assert.Equal(1, One<GoldGUI>().iGold);
        Assert.Equal(3, Engine.All<StarBonus>().Count());
        Assert.True(One<AudioSource>().isPlaying);
        Assert.Equal(0.7f, One<AudioSource>().volume);
    }

    [Fact]
    public void HudShowsTimeGoldSpeedAndFps()
    {
        Open("Level1");
        // 10 m/s shows as 36 km/h and 0.02 s frames as 50 FPS; the texts come in creation order,
        // Gold, Timer, Speed, FPS, so texts[3] is the FPS counter.
        One<JControlledCar>().rigidbody.velocity = new Vector3(0, 0, 10);
        Frames(1);
        var texts = Engine.All<GUIText>().ToArray();
        Assert.Equal(new[] { "GOLD: 0 / 4", "Time: 59.98", "KM/H: 36", "50.00 FPS" }, texts.Select(t => t.text));
        Assert.Equal(Color.green, texts[3].material.color);
    }

    [Theory]
    [InlineData(799, 15)]
    [InlineData(800, 25)]
    [InlineData(1199, 25)]
    [InlineData(1200, 35)]
    [InlineData(1499, 35)]
    [InlineData(1500, 50)]
    public void HudFontSizeFollowsScreenWidthBands(int width, int size)
    {
        // Each boundary is tried on both sides: 15 below 800, 25 from 800, 35 from 1200, 50 from
        // 1500; Take(3) checks Gold, Timer and Speed, not FPS.
        Screen.SetResolution(width, 500, false);
        Open("Level1");
        Assert.All(Engine.All<GUIText>().Take(3), t => Assert.Equal(size, t.fontSize));
    }

    [Fact]
    public void FpsColourChangesAtTenAndThirty()
    {
        var fps = Scenes.New<GUIText>("FPS").gameObject.AddComponent<HUDFPS>();
        // With no update interval each frame's rate is measured, and a frame of 1/rate seconds
        // gives that rate: 9.9 red, 10 and 29.9 yellow, 32 green.
        fps.updateInterval = 0;
        foreach (var (rate, colour) in new[] { (9.9f, Color.red), (10f, Color.yellow), (29.9f, Color.yellow), (32f, Color.green) })
        {
            Frames(1, 1 / rate);
            Assert.Equal(colour, fps.guiText.material.color);
        }
    }

    [Fact]
    public void TimerRoundsToTwoDecimals()
    {
        Engine.Load("Level1");
        // The limit is set before the first frame, which takes nothing off, so 47.656 shows
        // rounded as 47.66.
        One<Level1>().fMaxLevelTime = 47.656f;
        Frames(1);
        Assert.Equal("Time: 47.66", One<GUITimer>().guiText.text);
    }

    [Theory]
    [InlineData(2, "Level3")]
    [InlineData(3, null)]
    public void WinningUnlocksOnlyTheNextLevel(int level, string unlocked)
    {
        Open("Level" + level, level);
        One<GoldGUI>().iGold = 4;
        Frames(1);
        // Winning level 2 saves Level3 only; winning level 3 saves neither key.
        Assert.Equal(unlocked == null ? new string[0] : new[] { unlocked }, new[] { "Level2", "Level3" }.Where(PlayerPrefs.HasKey));
    }

    [Theory]
    [InlineData(1, 28)]
    [InlineData(2, 50)]
    [InlineData(3, 28)]
    [InlineData(0, 7)]
    public void GoldTargetFollowsTheSavedLevel(int level, int target)
    {
        PlayerPrefs.SetInt("CurrentLevel", level);
        var body = new GameObject("Gold");
        // The object is off while its components are added, so GoldGUI wakes only at
        // SetActive(true), after iMaxGold is 7; levels 1 and 3 then show 28, level 2 shows 50, and
        // level 0 keeps the 7.
        body.SetActive(false);
        body.AddComponent<GUIText>();
        var gold = body.AddComponent<GoldGUI>();
        gold.iMaxGold = 7;
        body.SetActive(true);
        Frames(1);
        Assert.Equal("GOLD: 0 / " + target, gold.guiText.text);
    }

    [Fact]
    public void PausingStopsTimeSoundAndButtons()
    {
        Open("Level1");
        var pause = One<Button>();
        // The touch is checked at once, without a frame: paused, the button ignores it; unpaused,
        // the same touch, not yet cleared by a frame, presses it.
        One<PausedGameControl>().SetPause();
        Engine.Press(Screen.width - 40, 30);
        Assert.False(pause.IsPressed());
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        One<PausedGameControl>().UnPause();
        Assert.True(pause.IsPressed());
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void PauseMenuResumesRestartsShowsAdvertsAndLeaves()
    {
        Open("Level1");
        PressPauseButton();
        Assert.Equal(0, Time.timeScale);
        Press("btnResume");
        Assert.Equal(1, Time.timeScale);
        Frames(1);
        Assert.Empty(GUI.drawn);

        PressPauseButton();
        Press("btnMore");
        Assert.Single(Lines("loadAd"));
        Press("btnRestart");
        Assert.Equal("LoadingGame", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);

        // One frame lets the loading scene move on to the saved level, whose pause button is
        // pressed next.
        Frames(1);
        PressPauseButton();
        Press("btnMainMenu");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData("SetLevelComplete", "tLevelComplete")]
    [InlineData("SetLosing", "tLosing")]
    [InlineData("SetGameComplete", "tGameComplete")]
    public void ResumeDoesNotResumeAfterTheLevelEnds(string end, string shown)
    {
        Open("Level1");
        // The end method is called by name on the level's pause menu; Resume then neither restarts
        // time nor hides the end screen.
        typeof(_PauseMenuControl).GetMethod(end).Invoke(One<_PauseMenuControl>(), null);
        Frames(1);
        Press(shown);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains(GUI.drawn, c => c.texture == shown);
    }

    // Shows an end menu: it pauses the game and More opens the URL; hidden, it draws nothing; then shown again.
    void ShowPressMoreAndHide(dynamic menu, string more, string url)
    {
        // dynamic lets one helper drive three menu classes through the same member names; the
        // controller has no buttons, since no level is built.
        menu.pGameCtrl = PauseControl();
        Frames(1);
        menu.SetActive();
        Frames(1);
        Assert.Equal(0, Time.timeScale);
        Press(more);
        Assert.Single(Lines("OpenURL " + url));
        menu.SetUnActive();
        Frames(1);
        Assert.Empty(GUI.drawn);
        menu.SetActive();
        Frames(1);
    }

    [Fact]
    public void StageCompleteMenuPausesAndLeadsOn()
    {
        // This menu gets its textures from Art and its More is found by texture; the other two
        // menus are found by the text they draw.
        ShowPressMoreAndHide(Scenes.Art(Scenes.New<StageCompleteMenu>("StageComplete")), "btnMore", "http://www.vk.com/sample_dev");
        Press("btnMainMenu");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void StageLoseMenuPausesAndLeadsOn()
    {
        ShowPressMoreAndHide(Scenes.New<StageLoseMenu>("StageLose"), "More", "http://www.vk.com/sample_dev");
        Press("Game");
        Assert.Equal("LoadingGame", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void GameCompleteMenuPausesAndOffersMore()
    {
        ShowPressMoreAndHide(Scenes.New<GameCompleteMenu>("GameComplete"), "More", "http://www.games.example/more");
        Assert.Contains(GUI.drawn, c => c.text == "Congratulations!!! Game is complete");
    }

    [Fact]
    public void AdvertLoadsOneOfThreeIds()
    {
        var advert = Scenes.New<Leadbolt>("Leadbolt");
        for (int i = 0; i < 60; i++) advert.CallLB();
        var calls = Lines("LeadBoltUnity.loadAd(");
        // The distinct lines, sorted, must be exactly the three ids, so each appears at least once
        // in 60 loads and no other does.
        Assert.Equal(60, calls.Length);
        Assert.Equal(Enumerable.Range(1, 3).Select(n => "com.unity.wrapper.LeadBoltUnity.loadAd(YOUR_LEADBOLT_AD_ID_" + n + ")"),
            calls.Select(l => l.Trim()).Distinct().OrderBy(l => l));
    }

    [Fact]
    public void DemoTranslateMovesAlongItsAxis()
    {
        var mover = Scenes.New<CFX3_Demo_Translate>("Mover");
        mover.axis = new Vector3(1, 0, 0);
        Frames(10);
        // After ten frames it has moved 6 units along the x axis turned by its own rotation, z
        // staying at 0.
        var along = mover.transform.rotation * new Vector3(6, 0, 0);
        Assert.Equal(0, Vector3.Distance(along, mover.transform.position), 3);
        Assert.Equal(0, mover.transform.position.z, 3);
    }

    [Fact]
    public void DemoCameraOrbitsItsCentreWhileRotating()
    {
        CFX_Demo_RotateCamera.rotating = true;
        var camera = Scenes.New<CFX_Demo_RotateCamera>("Camera");
        camera.rotationCenter = new GameObject("Centre").transform;
        camera.rotationCenter.position = new Vector3(1, 0, 0);
        camera.transform.position = new Vector3(11, 0, 0);
        Frames(50);
        // Turned 30 degrees about the centre at radius 10: x is 1 + 10 cos 30° = 9.66 and z is −10
        // sin 30° = −5.
        Assert.Equal(9.66f, camera.transform.position.x, 2);
        Assert.Equal(-5, camera.transform.position.z, 2);
        CFX_Demo_RotateCamera.rotating = false;
        Frames(10);
        Assert.Equal(-5, camera.transform.position.z, 2);
    }

    [Fact]
    public void ContainerGoesWithItsLastChild()
    {
        var container = Scenes.New<CFX_AutodestructWhenNoChildren>("Container");
        var child = new GameObject("Child");
        child.transform.parent = container.transform;
        Frames(2);
        Assert.Single(Engine.All<CFX_AutodestructWhenNoChildren>());
        // Destroy takes effect at the end of a frame; the childless container is gone within the
        // next two.
        GameObject.Destroy(child);
        Frames(2);
        Assert.Empty(Engine.All<CFX_AutodestructWhenNoChildren>());
    }

    [Fact]
    public void ShurikenObjectGoesOrIsDeactivatedOnceItsParticlesDie()
    {
        var effect = Scenes.New<CFX_AutoDestructShuriken>("Effect");
        effect.particleSystem.duration = 1;
        // Duration is 1 s: after 0.8 s the effect remains, after 1.6 s it is gone; with
        // OnlyDeactivate it is turned off instead.
        Frames(40);
        Assert.Single(Engine.All<CFX_AutoDestructShuriken>());
        Frames(40);
        Assert.Empty(Engine.All<CFX_AutoDestructShuriken>());

        var kept = Scenes.New<CFX_AutoDestructShuriken>("Kept");
        kept.OnlyDeactivate = true;
        kept.particleSystem.duration = 1;
        Frames(80);
        Assert.False(kept.gameObject.activeSelf);
    }

    [Fact]
    public void ThreadFixHoldsEmissionOneFrameThenPlays()
    {
        var sparks = Scenes.New<ParticleSystem>("Sparks");
        var effect = new GameObject("Effect");
        sparks.transform.parent = effect.transform;
        // The stopped child has its emission turned off as soon as CFX_ShurikenThreadFix is added;
        // one frame later emission is back and the system plays.
        sparks.Stop();
        effect.AddComponent<CFX_ShurikenThreadFix>();
        Assert.False(sparks.enableEmission);
        Frames(1);
        Assert.True(sparks.enableEmission);
        Assert.True(sparks.IsAlive(false));
    }

    [Fact]
    public void PlayAnimReplaysAStoppedAnimation()
    {
        var animation = Scenes.New<Animation>("Star");
        animation.gameObject.AddComponent<PlayAnim>();
        animation.Stop();
        Frames(1);
        Assert.True(animation.isPlaying);
    }

    [Fact]
    public void BodyStartsAtRest()
    {
        var body = Scenes.New<Rigidbody>("Body");
        // The velocity is set before the sleep component is added; over five frames the body still
        // does not move.
        body.velocity = new Vector3(1, 0, 0);
        body.gameObject.AddComponent<RigidbodySleepOnAwake>();
        Frames(5);
        Assert.Equal(0, body.transform.position.x);
    }

    [Fact]
    public void RptForwardsStartAndUpdate()
    {
        Rpt1.started = false;
        Rpt1.updates = 0;
        Scenes.New<Rpt>("Rpt");
        Frames(3);
        Assert.True(Rpt1.started);
        Assert.Equal(3, Rpt1.updates);
    }
}
