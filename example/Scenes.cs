// Does the engine's part of loading a scene: builds each level's objects in code and fills their
// fields as the Inspector would. The art is blank textures named after their field.
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Engine.Load calls this after removing the old level's objects; a level name not listed
    /// builds nothing, leaving an empty scene.
    /// </summary>
    public static void Build(string level)
    {
        switch (level)
        {
            case "MainMenu":
                // The advert component goes on the menu's own object and is handed to it through
                // LB.
                var menu = Art(New<MainMenuControl>("MainMenu"));
                menu.LB = menu.gameObject.AddComponent<Leadbolt>();
                New<Rpt>("Rpt");
                break;
            case "Exit":
                Art(New<ExitMenuControl>("Exit"));
                break;
            case "LoadingGame":
                New<LoadingGame>("LoadingGame");
                break;
            case "Level1":
            case "Level2":
            case "Level3":
                Level();
                break;
        }
    }

    // The star pickups update before Level1 counts them, and the pause menu draws before Level1
    // opens it on Escape.
    static void Level()
    {
        var car = New<RigidbodySleepOnAwake>("Car").gameObject.AddComponent<JControlledCar>();
        var gold = New<GUIText>("Gold").gameObject.AddComponent<GoldGUI>();
        var sound = New<AudioSource>("StarSound");
        // The same count places the stars and sets Level1's iMaxUnits.
        const int stars = 4;
        for (int i = 1; i <= stars; i++)
        {
            var star = New<StarBonus>("Star");
            // Stars stand along z at 10, 20, 30 and 40, with the car starting at the origin.
            star.transform.position = new Vector3(0, 0, 10 * i);
            star.carPlayer = car.transform;
            star.OBJDestroy = star.gameObject;
            star.Many = sound;
            star.gGUI = gold;
            star.gameObject.AddComponent<Animation>();
            star.gameObject.AddComponent<PlayAnim>();
        }
        var timer = New<GUIText>("Timer").gameObject.AddComponent<GUITimer>();
        New<GUIText>("Speed").gameObject.AddComponent<Speedometr>().jCar = car;
        New<GUIText>("FPS").gameObject.AddComponent<HUDFPS>();

        var pauseTexture = New<GUITexture>("PauseButton");
        // The inset counts from the bottom left, so the 50-pixel button sits 10 pixels in from the
        // top right corner: on a 1000 by 500 screen it covers x 940 to 990 and y 440 to 490.
        pauseTexture.pixelInset = new Rect(Screen.width - 60, Screen.height - 60, 50, 50);
        var pause = pauseTexture.gameObject.AddComponent<Button>();
        var control = New<PausedGameControl>("PausedGameControl");
        control.btn = new[] { pause };
        var pauseMenu = Art(New<_PauseMenuControl>("PauseMenu"));
        pauseMenu.MenuPauseBtn = pause;
        pauseMenu.pGameCtrl = control;
        pauseMenu.LB = pauseMenu.gameObject.AddComponent<Leadbolt>();

        // All three levels get these same rules and values, a 60-second limit among them.
        var rules = New<Level1>("Level");
        rules.Gold = gold;
        rules.gTimer = timer;
        rules.pMC = pauseMenu;
        rules.iMaxUnits = stars;
        rules.fMaxLevelTime = 60;
        New<Rpt>("Rpt");
    }

    /// <summary>
    /// Each call makes a fresh GameObject, already active, so the component gets Awake and OnEnable
    /// at once, before the caller fills its fields.
    /// </summary>
    public static T New<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    public static T Art<T>(T script) where T : Component
    {
        // Only public fields declared exactly as Texture2D on T are filled; GUI.drawn later
        // reports each by this name, which the tests press by.
        foreach (var field in typeof(T).GetFields())
            if (field.FieldType == typeof(Texture2D)) field.SetValue(script, new Texture2D { name = field.Name });
        return script;
    }
}
