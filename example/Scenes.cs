// The game's scenes, built as Unity loads them: the objects that the scripts look up by name, tag or
// inspector field, with the game's scripts on them and their fields set, and nothing more.
// Art and sound are blank placeholders; UI buttons get a BoxCollider at a screen position of their own.
using System;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Screen size in pixels that the button positions below are laid out against, so x 640, y 360
    /// is the centre.
    /// </summary>
    public const float Width = 1280, Height = 720;

    /// <summary>
    /// Common runs first so the layouts can find GameMgr and the cameras. The title, select and
    /// ending scenes each have their own layout, and any name listed in GameMgr.stage shares the
    /// one stage layout. An unknown name is reported and gets only the common objects.
    /// </summary>
    public static void Build(string level)
    {
        Console.WriteLine("scene " + level);
        Common();
        if (level == "scMain") Title();
        else if (level == "scSelect") Select();
        else if (level == "scEnding") Ending();
        else if (Array.IndexOf(GameMgr.stage, level) >= 0) Stage();
        else Console.WriteLine("no scene named " + level);
    }

    /// <summary>
    /// Parents the new object first, then sets its flag; false is how the panels start hidden,
    /// which leaves every child made under them inactive in the hierarchy.
    /// </summary>
    static GameObject Go(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

    /// <summary>
    /// The BoxCollider is what Physics.Raycast finds for a tap, so position decides which button a
    /// touch hits: with the default 100 by 60 box, a button at (640, 360) answers x 590 to 690 and
    /// y 330 to 390.
    /// </summary>
    static GameObject Button(string name, GameObject parent, float x, float y)
    {
        GameObject go = Go(name, parent);
        go.transform.position = new Vector3(x, y, 0);
        Add<BoxCollider>(go);
        return go;
    }

    // a button whose presses StatusUI answers
    static GameObject Status(string name, GameObject parent, float x, float y)
    {
        GameObject go = Button(name, parent, x, y);
        Add<StatusUI>(go);
        return go;
    }

    /// <summary>
    /// Returns the UILabel rather than its object; callers reach the object through .gameObject to
    /// add scripts beside it, as Title does with TaptoStart.
    /// </summary>
    static UILabel Label(string name, GameObject parent, string text)
    {
        UILabel label = Add<UILabel>(Go(name, parent));
        label.text = text;
        return label;
    }

    /// <summary>
    /// A trigger collider reports overlaps without blocking, a solid one blocks; a layer name
    /// becomes its index through NameToLayer, and null leaves the layer as it is.
    /// </summary>
    static Collider2D Body(GameObject go, bool trigger, string layer = null)
    {
        if (layer != null) go.layer = LayerMask.NameToLayer(layer);
        BoxCollider2D col = Add<BoxCollider2D>(go);
        col.isTrigger = trigger;
        return col;
    }

    /// <summary>
    /// Every caller here passes TOUCHCAMERA, so each of these cameras gets TouchBtn; the ending
    /// scene builds its own camera with another tag and no TouchBtn.
    /// </summary>
    static GameObject TouchCamera(string tag)
    {
        GameObject cam = Go("TouchCamera");
        cam.tag = tag;
        Add<Camera>(cam);
        if (tag == "TOUCHCAMERA") Add<TouchBtn>(cam);
        return cam;
    }

    // in every scene; the managers only once, as they keep themselves across scenes
    static void Common()
    {
        // UtilManager stands for the whole kept group: once it exists from an earlier scene,
        // SoundManager and the service managers are there too, and new copies would only be
        // destroyed by their own Awake.
        if (!GameObject.Find("UtilManager"))
        {
            GameObject sound = Go("SoundManager");
            SoundManager sm = Add<SoundManager>(sound);
            sm.FX = Add<AudioSource>(sound);
            sm.BGM = Add<AudioSource>(sound);
            // Five blank clips fill the effect slots so indices 0 to 4 give a clip, not null.
            sm.fxSound = new AudioClip[5];
            for (int i = 0; i < sm.fxSound.Length; i++) sm.fxSound[i] = new AudioClip();

            GameObject util = Go("UtilManager");
            Add<EveryPlayMgr>(util);
            Add<GPGSMgr>(util);
            Add<AdmobManager>(util);
            Add<GAMgr>(util).gav4 = Add<GoogleAnalyticsV4>(util);
            Add<AdsMgr>(util);
            Add<VungleMgr>(util);
            Add<UtilManager>(util);
            Add<tilemapTestLoad>(Go("tilemapTestLoad"));
        }
        // These three are made again on every Build, unlike the group above.
        Add<GameMgr>(Go("GameMgr"));
        Add<UISprite>(Go("FadeInOut"));
        GameObject cam = Go("Main Camera");
        cam.tag = "MainCamera";
        Add<Camera>(cam).orthographicSize = 12f;
        Add<BlurEffect>(cam).enabled = false;
    }

    static void Title()
    {
        GameObject cam = TouchCamera("TOUCHCAMERA");
        Add<TaptoStart>(Label("TaptoStart", Go("Ac_Btn", cam), "Tap to Start").gameObject).ftapSpeed = 0.02f;
        GameObject opening = Go("AC_Opening", cam, false);
        GameObject panel = Go("OpeningPanel", opening);
        for (int i = 1; i <= 3; i++) Add<UITexture>(Go("OPENING" + i, panel));
        GUIMgr gui = Add<GUIMgr>(Go("GUIManager"));
        gui.lbOpText = Label("OpeningText", opening, "");
        gui.fSecond = 3f;
        gui.fOpFade = 1f;
        Go("AC_Pause", cam, false);
        GameObject option = Go("Panel", Go("AC_Option", cam, false));
        foreach (string name in new[] { "MUSIC_ON", "MUSIC_OFF", "FX_ON", "FX_OFF", "CONTROL_BASE", "CONTROL_1", "CONTROL_2" })
            Label(name, option, name);
        Go("AC_Credit", cam, false);

        Add<Main>(Go("Main")).background = Add<GUITexture>(Go("Background"));
        Add<Main_BirdSoul>(Go("Main_BirdSoul"));
        GameObject magma = Go("Main_MagmaBubble");
        Main_MagmaBubble bubble = Add<Main_MagmaBubble>(magma);
        bubble.spMagma = Add<UITexture>(Go("Magma", magma));
        bubble.spBubble = Add<UISprite>(Go("Bubble", magma));
        bubble.spAnimBubble = Add<UISpriteAnimation>(bubble.spBubble.gameObject);
        GameObject spikePos = Go("SpikePos");
        spikePos.transform.localPosition = new Vector3(0, -3, 0);
        Add<Main_SpikeDrop>(Go("Main_SpikeDrop")).movePos = spikePos.transform;
        GameObject particle = Go("Main_ParticleSort");
        Main_ParticleSort sort = Add<Main_ParticleSort>(particle);
        sort.pEmitter = Add<ParticleEmitter>(particle);
        sort.pAnimtor = Add<ParticleAnimator>(particle);
        sort.pRender = Add<ParticleRenderer>(particle);
        GameObject rq = Go("LV0_RQChanger");
        LV0_RQChanger changer = Add<LV0_RQChanger>(rq);
        changer._meshRender = Add<MeshRenderer>(rq);
        changer._renderQueue = 3100;
        changer._particle = Add<ParticleSystem>(Go("Particle", rq));
        Add<Renderer>(changer._particle.gameObject);
        changer._layerOrder = 2;
        Add<UIpanel>(Go("UIpanel"));
    }

    static void Select()
    {
        GameObject cam = TouchCamera("TOUCHCAMERA");
        // Only the time panel under AC_Select starts shown; the ads, option and create panels
        // start hidden.
        GameObject sel = Go("AC_Select", cam);
        AcSelect ac = Add<AcSelect>(sel);
        ac.objTimePanel = Go("TimePanel", sel);
        Add<SelectTimePanel>(ac.objTimePanel);
        ac.objAdsPanel = Go("AdsPanel", sel, false);
        ac.objOptionPanel = Go("OptionPanel", sel, false);
        ac.objCreatePanel = Go("CreatePanel", sel, false);
        // Buttons 200 apart along y 360, centred on the screen; under the hidden OptionPanel they
        // take no taps until it is shown, as the raycast checks activeInHierarchy.
        ac.btnBGM = Add<UIButton>(Button("BGM", ac.objOptionPanel, 440, 360));
        ac.btnFX = Add<UIButton>(Button("FX", ac.objOptionPanel, 640, 360));
        ac.btnRECORD = Add<UIButton>(Button("RECORD", ac.objOptionPanel, 840, 360));

        // one page of 24 stage buttons a chapter
        GameMgr gameMgr = GameObject.Find("GameMgr").GetComponent<GameMgr>();
        // Find relies on Common having made the GameMgr object earlier in this Build; the five
        // chapter pages go into its objChapter array.
        gameMgr.objChapter = new GameObject[5];
        for (int c = 0; c < 5; c++)
        {
            GameObject page = gameMgr.objChapter[c] = Go("Chapter" + (c + 1), cam);
            for (int n = 0; n < 24; n++)
            {
                // Chapter c uses names c*24 to c*24+23, 120 in all; 6 columns 200 apart from x
                // 140, 4 rows 150 apart from y 600, so button 13 is column 1, row 2, at (340,
                // 300).
                GameObject btn = Button(GameMgr.stage[c * 24 + n], page, 140 + n % 6 * 200, 600 - n / 6 * 150);
                btn.tag = "SELECTLEVEL";
                scStage st = Add<scStage>(btn);
                st.myBg = Add<UISprite>(Go("Bg", btn));
                st.myLabel = Label("Number", btn, "");
                st.myStar = Add<UISprite>(Go("Star", btn));
                st.myBgStar = Add<UISprite>(Go("BgStar", btn));
            }
        }
    }

    // one layout for all 120 stages, with one of each thing the stage scripts handle
    static void Stage()
    {
        // The inactive Prefabs parent keeps DieEffect and OneEffect inactive in the hierarchy
        // while PlayerCtrl holds their transforms.
        GameObject prefabs = Go("Prefabs", null, false);
        GameObject dieEffect = Go("DieEffect", prefabs);
        GameObject oneEffect = Go("OneEffect", prefabs);
        Add<OneEffect>(oneEffect);

        GameObject player = Go("Player");
        player.tag = "PLAYER";
        Add<Rigidbody2D>(player).gravityScale = 4;
        Body(player, false);
        Add<Animator>(player);
        PlayerCtrl ctrl = Add<PlayerCtrl>(player);
        ctrl.gStartLine = Go("gStartLine", player).transform;
        ctrl.gEndLine = Go("gEndLine", player).transform;
        ctrl.dieEffect = dieEffect.transform;
        ctrl.oneEffect = oneEffect.transform;
        GameObject count = Go("pCount", player);
        Add<tk2dTextMesh>(count);
        Add<PlayerCount>(count).nCount = 5;
        tk2dTextMesh sceneName = Add<tk2dTextMesh>(Go("SceneName"));
        sceneName.text = Application.loadedLevelName;
        sceneName.color = new Color(0, 0, 0, 1);
        Label("Missed", null, "Missed").alpha = 0;

        GameObject cam = TouchCamera("TOUCHCAMERA");
        GameObject btn = Go("AC_Btn", cam);
        GameObject panel = Go("Panel", btn);
        string[] modes = { "Control_ModeBase", "Control_Mode1", "Control_Mode2" };
        // Each control layout gets a left and a right button at y 100: base at the screen edges
        // (100, 1180), mode 1 both on the right (920, 1180), mode 2 both on the left (100, 360).
        float[] left = { 100, 920, 100 }, right = { 1180, 1180, 360 };
        for (int m = 0; m < modes.Length; m++)
        {
            GameObject mode = Go(modes[m], panel);
            Button("LeftBtn", mode, left[m], 100);
            Button("RightBtn", mode, right[m], 100);
        }
        Button("PauseBtn", btn, 1220, 680);
        GameObject screen = Go("AC_Screen", cam);
        // AC_Screen stays active, so these three buttons along y 680 answer taps from the start.
        Status("AdsLifeBtn", screen, 640, 680);
        Status("LifeExitBtn", screen, 500, 680);
        Status("RecordBtn", screen, 1080, 680);
        // Status puts a StatusUI on each button; those under AC_Pause, AC_Pause2, AC_Clear,
        // AC_Tutorial and AC_Rate start hidden and take no taps until their panel is activated.
        GameObject pause = Go("AC_Pause", cam, false);
        Status("Resume", pause, 640, 500);
        Status("Restart", pause, 640, 400);
        Status("Select", pause, 640, 300);
        Status("Quit", pause, 640, 200);
        Status("TestVungleBtn", pause, 840, 200);
        GameObject pause2 = Go("AC_Pause2", cam, false);
        Status("Sure", pause2, 540, 300);
        Status("NotQuit", pause2, 740, 300);

        GameObject clear = Go("AC_Clear", cam, false);
        StageClear stageClear = Add<StageClear>(clear);
        stageClear.stageBtn = Status("StageBtn", clear, 440, 200);
        stageClear.tryBtn = Status("TryBtn", clear, 640, 200);
        stageClear.nextBtn = Status("NextBtn", clear, 840, 200);
        // AcClear shares the AC_Clear object with StageClear and takes the replay button's sprite
        // and the BoxCollider that Button put on it.
        AcClear acClear = Add<AcClear>(clear);
        GameObject replay = Status("ReplayBtn", clear, 540, 100);
        acClear.spReplay = Add<UISprite>(replay);
        acClear.collReplay = replay.GetComponent<BoxCollider>();
        Status("PostBtn", clear, 740, 100);
        Add<UISprite>(Go("GetStar", clear)).fillAmount = 0;
        Add<AcNetwork>(Go("AC_Network", cam, false));
        Go("AC_PlayerLife", cam, false);
        Status("TutoBtn", Go("AC_Tutorial", cam, false), 640, 360);
        GameObject rate = Go("AC_Rate", cam, false);
        Status("RateYes", rate, 540, 300);
        Status("RateNo", rate, 740, 300);

        GameObject cut = Go("AC_CutScene", cam);
        AcCutScene cutScene = Add<AcCutScene>(cut);
        cutScene.objChapter = new GameObject[5];
        for (int c = 0; c < 5; c++) cutScene.objChapter[c] = Go("CutScene" + (c + 1), cut, false);
        cutScene.objFadePanel = Go("FadePanel", cut, false);
        // AcCutScene keeps the Skip button's collider, not its object; the button sits under the
        // hidden SkipPanel.
        cutScene.objSkipBtn = Button("Skip", Go("SkipPanel", cut, false), 1180, 620).GetComponent<BoxCollider>();

        GameObject goal = Go("Goal");
        goal.transform.position = new Vector3(10, 0, 0);
        Body(goal, true);
        Go("exit_effect", goal);
        Add<Goal>(goal);
        // Each soul is a trigger; Soul's OnTriggerEnter2D adds one to GameMgr.nSoul and destroys
        // the soul when a PLAYER-tagged object enters it.
        for (int i = 1; i <= 3; i++) Add<Soul>(Body(Go("Soul" + i), true).gameObject);
        Body(Go("Spike"), false, "DIE");
        Add<WaterCtrl>(Body(Go("WATER"), true).gameObject).right = true;
        GameObject magma = Go("magma");
        Body(Go("magmacol", magma), false, "DIE").transform.localScale = new Vector3(6, 2, 1);
        GameObject bubble = Go("magmabubble", magma);
        Add<Animator>(bubble);
        Add<magmabubble>(bubble);
        GameObject ball = Go("Ball");
        Body(ball, true, "DIE");
        Add<Rigidbody2D>(ball).velocity = new Vector2(0, -5);
        Add<Fireball>(ball).upScale = 8;
        Body(Go("block"), false);
        Ground(Go("MoveSet"), "MoveGround", true);
        Ground(Go("StopSet"), "StopGround", false);

        GameObject slideBar = Go("SlideBar");
        Add<AudioSource>(Go("slide", slideBar));
        GameObject push = Go("PushButton");
        Body(push, false);
        Go("Button2", push).transform.localPosition = new Vector3(0.5f, 0, 0);
        Add<PushButton>(push).slideBar = new[] { slideBar };
        TimePushBtn time1 = TimeButton("TimeBtn1", "TimeBar1"), time2 = TimeButton("TimeBtn2", "TimeBar2");
        // The two timed buttons each list the other in timeButton, so the pair refer to each
        // other.
        time1.timeButton = new[] { time2 };
        time2.timeButton = new[] { time1 };
        Add<SpikeBar>(Body(Go("SpikeBar"), true, "DIE").gameObject).startWaitTime = 2;
        Body(Go("Block"), false);
        GameObject drop = Go("DropSet");
        GameObject spikeDrop = Go("SpikeDrop", drop);
        Body(spikeDrop, true, "DIE");
        Add<Rigidbody2D>(spikeDrop).gravityScale = 0;
        Add<SpikeDrop>(spikeDrop);
        Body(Go("Wall", drop), false);
    }

    /// <summary>
    /// Builds a MOVEGROUND-tagged ground with its own body and solid collider, plus a trigger Wall
    /// under the same set; returns feeds returnChk, and leftRightChk is always true.
    /// </summary>
    static void Ground(GameObject set, string name, bool returns)
    {
        GameObject ground = Go(name, set);
        ground.tag = "MOVEGROUND";
        Add<Rigidbody2D>(ground);
        Body(ground, false);
        MoveGround move = Add<MoveGround>(ground);
        move.leftRightChk = true;
        move.returnChk = returns;
        Body(Go("Wall", set), true);
    }

    /// <summary>
    /// Bar and button are separate root objects; Button2 sits half a unit right of the button, and
    /// TimePushBtn gets the bar and fTime 3.
    /// </summary>
    static TimePushBtn TimeButton(string name, string barName)
    {
        GameObject bar = Go(barName);
        Add<AudioSource>(Go("Slide", bar));
        GameObject go = Go(name);
        Body(go, false);
        Go("Button2", go).transform.localPosition = new Vector3(0.5f, 0, 0);
        TimePushBtn btn = Add<TimePushBtn>(go);
        btn.SlideBar = bar;
        btn.fTime = 3f;
        return btn;
    }

    /// <summary>
    /// The ending scene uses its own TOUCHCAMERA2 camera without TouchBtn; of the eleven textures
    /// under the hidden AC_Ending, only Ending1 starts active.
    /// </summary>
    static void Ending()
    {
        GameObject cam = Go("TouchCamera2");
        cam.tag = "TOUCHCAMERA2";
        Add<Camera>(cam);
        GameObject panel = Go("EndingPanel", Go("AC_Ending", cam, false));
        for (int i = 1; i <= 11; i++) Add<UITexture>(Go("Ending" + i, panel, i == 1));
        Add<EndingScene2>(Go("EndingScene2")).fEdFade = 1f;
    }
}
