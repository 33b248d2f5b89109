// The host's part that the editor plays in Unity: the five scenes of the build, made in code with the
// objects, names, tags, child paths and field wiring that the scripts read. Art is left out.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Index 0 is MainMenu, 1 to 3 are Level1 to Level3, all built by Level, and 4 is
        // LoadingScreen; Engine.Load builds a scene by calling the method stored at its index.
        SceneManager.buildSettings.Add(("MainMenu", Menu));
        for (int i = 1; i <= 3; i++)
        {
            SceneManager.buildSettings.Add(("Level" + i, Level));
        }
        SceneManager.buildSettings.Add(("LoadingScreen", Loading));
    }

    private static void Menu()
    {
        // The button lambdas capture the variable mmb, not its value, so they reach the script
        // assigned below; no frame runs during the build, so no click can come before that.
        MainMenuButtons mmb = null;
        Transform canvas = Make("Canvas").transform;
        Button start = MakeButton("Start", canvas, () => mmb.GameStart());
        Button bContinue = MakeButton("Continue", canvas, () => mmb.Continue());
        Button options = MakeButton("Options", canvas, () => mmb.Options());
        Button exit = MakeButton("Exit", canvas, () => mmb.Exit());
        // Here the only SFX is MenuSound at the origin, and the options panel's Back button calls
        // mmb.BackFromOptions.
        GameObject gm = Managers(canvas, () => mmb.BackFromOptions(), Sound("MenuSound", 0, 0));
        mmb = gm.AddComponent<MainMenuButtons>();
        mmb.start = start;
        mmb.bContinue = bContinue;
        mmb.options = options;
        mmb.exit = exit;
        // The menu reuses the options panel that Managers made for PauseMenu.
        mmb.optionsMenu = gm.GetComponent<PauseMenu>().optionsMenu;
        mmb.cm = gm.AddComponent<CheckpointManager>();
        LanguageManager lm = gm.GetComponent<LanguageManager>();
        // Label gives the "Text" child that MakeButton added, so LanguageManager writes straight
        // into the button captions.
        lm.bStartText = Label(start);
        lm.bContinueText = Label(bContinue);
        lm.bOptionsText = Label(options);
        lm.bExitText = Label(exit);
    }

    private static void Level()
    {
        // Same late binding as in Menu: the button lambdas read pm and go once they are assigned
        // further down.
        PauseMenu pm = null;
        GameOver go = null;
        // A plain marker at (0, 0, -6) whose name PlayerSpawn is given below.
        Make("PlayerStart", 0, -6);
        GameObject camera = Make("Main Camera", 0, -10);
        Camera cam = camera.AddComponent<Camera>();
        // The camera's first and only child; Program reads GetChild(0) and reports third-person on
        // while it is active.
        Make("ThirdPersonCamera", camera.transform);

        // The Player tag is what Program's enter, leave and Screen search for.
        GameObject player = Make("Player", 0, 0, "Player");
        // This collider is the other side of every trigger contact the host opens.
        player.AddComponent<Collider>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<PlayerBehaviour>().cam = cam;
        PlayerValues values = player.AddComponent<PlayerValues>();
        player.AddComponent<PlayerSpawn>().objectName = "PlayerStart";
        // The lantern starts inactive under the player, and its light, with range 5, is the one
        // PlayerValues holds.
        GameObject lantern = Make("PlayerLantern", player.transform, false);
        values.lanternLight = lantern.AddComponent<Light>();
        values.lanternLight.range = 5;

        Transform canvas = Make("Canvas").transform;
        // Bars start at 10 for health, 7 for sanity and 5 for oil; OilSlider sits in OilBar, which
        // starts hidden.
        values.healthSlider = Bar("HealthBar", canvas, 10);
        values.sanitySlider = Bar("SanityBar", canvas, 7);
        GameObject oilBar = Make("OilBar", canvas, false);
        values.oilSlider = Bar("OilSlider", oilBar.transform, 5);
        // TextHint starts hidden and holds Panel, whose children InteractText and ScrollText, with
        // ScrollNumber under it, also start hidden.
        GameObject hint = Make("TextHint", canvas, false);
        Transform panel = Make("Panel", hint.transform).transform;
        Text interact = Make("InteractText", panel, false).AddComponent<Text>();
        Bar("ScrollNumber", Make("ScrollText", panel, false).AddComponent<Text>().transform, 0);
        // CheckpointText starts hidden and carries the NextLevelSound source as a child.
        GameObject checkpointText = Make("CheckpointText", canvas, false);
        checkpointText.AddComponent<Text>().text = "Checkpoint";
        Make("NextLevelSound", checkpointText.transform).AddComponent<AudioSource>();
        GameObject wrongBox = Make("WrongChoiceBox", canvas, false);
        Make("WrongChoiceText", wrongBox.transform).AddComponent<Text>().gameObject.AddComponent<RNGTextDisappear>();
        // The Pause button gets no label child, so Screen prints it bare and LanguageManager has
        // no text of it.
        Button pause = MakeButton("Pause", canvas, () => pm.Pause(), false);
        Button resume = MakeButton("Resume", canvas, () => pm.Resume());
        Button options = MakeButton("Options", canvas, () => pm.Options());
        Button exit = MakeButton("Exit", canvas, () => pm.Exit());
        GameObject gameOverUI = Make("GameOverUI", canvas, false);
        Make("GameOverText", gameOverUI.transform).AddComponent<Text>().text = "Game Over";
        // A second Exit, inside GameOverUI; when both are shown, "click Exit" takes the pause
        // menu's, which was made first.
        Button retry = MakeButton("Retry", gameOverUI.transform, () => go.Retry());
        Button goExit = MakeButton("Exit", gameOverUI.transform, () => go.GOExit());

        // Three SFX objects that are also places in the level: they go to Managers as PauseMenu's
        // sounds and get their own scripts further down.
        GameObject checkpoint = Sound("Checkpoint", -12, 12);
        GameObject cutsceneDoor = Sound("CutsceneDoor", -12, 6);
        GameObject cellarDoor = Sound("CellarDoor", 12, 12);
        GameObject gm = Managers(canvas, () => pm.BackFromOptions(), checkpoint, cutsceneDoor, cellarDoor);
        gm.GetComponent<InizializationOnSceneChange>().player = values;
        LanguageManager lm = gm.GetComponent<LanguageManager>();
        Dropdown language = lm.language;
        pm = gm.GetComponent<PauseMenu>();
        pm.resume = resume;
        pm.options = options;
        pm.exit = exit;
        pm.textHint = hint;
        // Only the Pause button shows at the start; Resume, Options and Exit stay hidden.
        foreach (Button b in new[] { resume, options, exit }) b.gameObject.SetActive(false);
        go = gm.AddComponent<GameOver>();
        go.GameOverUI = gameOverUI;
        go.bPause = pause.gameObject;
        values.go = go;
        lm.bOptionsText = Label(options);
        lm.bResumeText = Label(resume);
        lm.bExitText = Label(exit);
        lm.bRetryText = Label(retry);
        lm.bGOExitText = Label(goExit);
        lm.textHint = interact;
        VariablesToSaveManager vtsm = gm.AddComponent<VariablesToSaveManager>();
        vtsm.player = player.transform;
        gm.AddComponent<InputSL>().vtsm = vtsm;

        // The enemy stands at x 18; once it has a destination the engine walks it straight there
        // at speed 2 times Time.deltaTime per frame.
        GameObject enemy = Make("Enemy", 18, 0);
        enemy.AddComponent<NavMeshAgent>().speed = 2;
        MeleeBehaviour melee = enemy.AddComponent<MeleeBehaviour>();
        melee.player = player;
        melee.noticeDistance = 4;
        // AttackRange is a collider child, so it moves with the enemy.
        GameObject attackRange = Make("AttackRange", enemy.transform);
        attackRange.AddComponent<Collider>();
        melee.ar = attackRange.AddComponent<AttackRange>();

        // The knife starts hidden at the chest's spot and is the chest's only object to spawn.
        GameObject knife = Make("Knife", 6, 0, active: false);
        knife.AddComponent<PickupKnife>();
        OpenChest chest = Trigger<OpenChest>("Chest", 6, 0);
        chest.objectsToSpawn = new List<GameObject> { knife };
        chest.textHint = hint;

        // ChestRoom is a trigger at (0, 0, 12); Box puts its three chests at z 15 and x -3, 0 and
        // 3.
        RNGBoxes rng = Trigger<RNGBoxes>("ChestRoom", 0, 12);
        // WrongChoice starts hidden under ChestRoom and shares the options panel's language
        // dropdown.
        RNGWrongChoice wrong = Make("WrongChoice", rng.transform, false).AddComponent<RNGWrongChoice>();
        wrong.textBox = wrongBox;
        wrong.language = language;
        wrong.rng = rng;
        rng.leftBox = Box("LeftChest", -3, hint);
        rng.centerBox = Box("CenterChest", 0, hint);
        rng.rightBox = Box("RightChest", 3, hint);
        // The scroll starts hidden at (0, 0, 15); PuzzleDoor, at z 18, is an active root object
        // that RNGWon is given to destroy.
        rng.scroll = Make("PuzzleScroll", 0, 15, active: false);
        rng.scroll.AddComponent<RNGWon>().objectsToDestroy = new List<GameObject> { Make("PuzzleDoor", 0, 18) };

        for (int n = 1; n <= 2; n++)
        {
            // With 6 * n - 6, Scroll1 lands at (-6, 0, 0) and Scroll2 at (-6, 0, 6).
            ScrollPickup scroll = Trigger<ScrollPickup>("Scroll" + n, -6, 6 * n - 6);
            scroll.nScroll = n;
            scroll.textHint = hint;
            scroll.language = language;
        }

        // The pickup starts hidden at (-12, 0, 3), and the LanternSpawn trigger at (-12, 0, 0)
        // holds it.
        GameObject pickup = Make("Lantern", -12, 3, active: false);
        pickup.AddComponent<Collider>();
        LanternPickUp lp = pickup.AddComponent<LanternPickUp>();
        lp.playerLantern = lantern;
        lp.oilBar = oilBar;
        Trigger<SpawnLantern>("LanternSpawn", -12, 0).lantern = pickup;
        // Both door scripts go on their SFX objects and play that object's own AudioSource.
        CutsceneCellarDoor cutscene = cutsceneDoor.AddComponent<CutsceneCellarDoor>();
        cutscene.lantern = lantern;
        cutscene.openCellarSFX = cutsceneDoor.GetComponent<AudioSource>();
        OpenCellarDoor cellar = cellarDoor.AddComponent<OpenCellarDoor>();
        cellar.player = player.transform;
        cellar.textHint = hint;
        cellar.openCellarSFX = cellarDoor.GetComponent<AudioSource>();

        // CellarTrigger at (12, 0, 18) sets the field of view to 40; its child angle is moved to
        // (12, 3, 21), tilted 30 down and turned 180 to look back along z.
        CellarCameraToggle toggle = Trigger<CellarCameraToggle>("CellarTrigger", 12, 18);
        toggle.cam = cam;
        toggle.desiredCamFOV = 40;
        GameObject angle = Make("CellarCameraAngle", toggle.transform);
        angle.transform.position = new Vector3(12, 3, 21);
        angle.transform.rotation = Quaternion.Euler(30, 180, 0);

        // The checkpoint was made by Sound, not Trigger, so its collider is added by hand.
        CheckpointManager cm = checkpoint.AddComponent<CheckpointManager>();
        checkpoint.AddComponent<Collider>();
        cm.checkpointSFX = checkpoint.GetComponent<AudioSource>();
        cm.checkpointText = checkpointText;
        // NextLevel at (0, 0, 24) shares CheckpointText with the checkpoint.
        Trigger<NextLevelTrigger>("NextLevel", 0, 24).checkpointText = checkpointText;
    }

    private static void Loading()
    {
        Transform canvas = Make("Canvas").transform;
        Slider bar = Bar("LoadingBar", canvas, 0);
        Image image = Make("TransitionImage", canvas).AddComponent<Image>();
        image.color = new Color(0, 0, 0, 1);
        // The loading scene builds its own GameManagers without Managers, so it has no options
        // panel, music or language manager.
        GameObject gm = Make("GameManagers", 0, 0, "GameManagers");
        SceneTransitionWithLoading transition = gm.AddComponent<SceneTransitionWithLoading>();
        transition.transitionImage = image;
        transition.allBools = new List<bool>();
        SceneLoading loading = Make("SceneLoading").AddComponent<SceneLoading>();
        // The editor fills the private serialized field.
        typeof(SceneLoading).GetField("_loadBarSlider", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(loading, bar);
    }

    /// <summary>
    /// What the menu and the levels share: the managers, the options panel, the transition overlay,
    /// the music and the sounds tagged SFX.
    /// </summary>
    private static GameObject Managers(Transform canvas, Action back, params GameObject[] sfx)
    {
        GameObject gm = Make("GameManagers", 0, 0, "GameManagers");
        SceneTransition transition = gm.AddComponent<SceneTransition>();
        InizializationOnSceneChange init = gm.AddComponent<InizializationOnSceneChange>();
        PauseMenu pm = gm.AddComponent<PauseMenu>();
        LanguageManager lm = gm.AddComponent<LanguageManager>();
        // The sounds are copied into a new list, so an empty params still gives an empty list.
        pm.sfxs = new List<GameObject>(sfx);
        // OptionsUI starts hidden, so everything under it, sliders and dropdown included, is
        // inactive until it is shown.
        pm.optionsMenu = Make("OptionsUI", canvas, false);
        Transform options = pm.optionsMenu.transform;
        lm.musicText = Make("MusicText", options).AddComponent<Text>();
        // Each slider is a child of its label and starts at 0; Program finds them by name with
        // inactive ones included.
        init.musicSlider = Bar("MusicSlider", lm.musicText.transform, 0);
        Text sfxText = Make("SfxText", options).AddComponent<Text>();
        sfxText.text = "SFX";
        init.sfxSlider = Bar("SfxSlider", sfxText.transform, 0);
        // The lambda reads init.sfxSlider when called and passes it to PauseMenu.
        init.sfxSlider.onValueChanged = () => pm.OnSFXSliderValueChange(init.sfxSlider);
        lm.LanguageText = Make("LanguageText", options).AddComponent<Text>();
        lm.language = Make("Language", lm.LanguageText.transform).AddComponent<Dropdown>();
        lm.language.onValueChanged = lm.LanguageChange;
        lm.bBackText = Label(MakeButton("Back", options, back));
        // One Image, opaque black from the next line, is shared by SceneTransition and
        // InizializationOnSceneChange.
        transition.transitionImage = init.transitionImage = Make("TransitionImage", canvas).AddComponent<Image>();
        init.transitionImage.color = new Color(0, 0, 0, 1);
        // The music is tagged BG, not SFX, and is not among PauseMenu's sounds.
        GameObject music = Make("BGMusic", 0, 0, "BG");
        music.AddComponent<AudioSource>();
        music.AddComponent<ChangeVolumeBasedOnSliderValue>();
        return gm;
    }

    private static GameObject Make(string name, float x = 0, float z = 0, string tag = "Untagged", bool active = true)
    {
        // Every object made here sits at height 0.
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, 0, z);
        // On a new root SetActive never reaches Engine.Enable, since the object was already active
        // in hierarchy, so no OnEnable runs during the build; Engine.Load sends it to the new
        // active roots afterwards.
        o.SetActive(active);
        return o;
    }

    private static GameObject Make(string name, Transform parent, bool active = true)
    {
        // The child is made as a root and then parented; the parent setter keeps its world
        // position, the origin, so the next line moves it onto the parent's position.
        GameObject o = Make(name, active: active);
        o.transform.parent = parent;
        o.transform.position = parent.position;
        return o;
    }

    /// <summary>
    /// A sound tagged SFX, on an object of its own.
    /// </summary>
    private static GameObject Sound(string name, float x, float z)
    {
        GameObject o = Make(name, x, z, "SFX");
        o.AddComponent<AudioSource>();
        return o;
    }

    private static T Trigger<T>(string name, float x, float z) where T : Component, new()
    {
        GameObject o = Make(name, x, z);
        // The collider goes on first and the script is returned for wiring; no tag is set.
        o.AddComponent<Collider>();
        return o.AddComponent<T>();
    }

    /// <summary>
    /// A chest of the puzzle: its first child is the part that the player opens.
    /// </summary>
    private static GameObject Box(string name, float x, GameObject hint)
    {
        // Every chest stands at z 15; its Lid, its first child, carries an OpenChest with an empty
        // spawn list and a collider.
        GameObject box = Make(name, x, 15);
        OpenChest lid = Make("Lid", box.transform).AddComponent<OpenChest>();
        lid.gameObject.AddComponent<Collider>();
        lid.textHint = hint;
        lid.objectsToSpawn = new List<GameObject>();
        return box;
    }

    private static Slider Bar(string name, Transform parent, float value)
    {
        Slider s = Make(name, parent).AddComponent<Slider>();
        s.value = value;
        return s;
    }

    private static Button MakeButton(string name, Transform parent, Action click, bool labelled = true)
    {
        Button b = Make(name, parent).AddComponent<Button>();
        b.onClick = click;
        // The label child is named "Text" and starts empty until LanguageManager or a caller fills
        // it.
        if (labelled) Make("Text", b.transform).AddComponent<Text>();
        return b;
    }

    /// <summary>
    /// GetComponentInChildren looks on the button itself first, then its children, so this gives
    /// the "Text" child, or null for an unlabelled button.
    /// </summary>
    private static Text Label(Button b) => b.GetComponentInChildren<Text>();
}
