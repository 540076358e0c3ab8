// The scenes an editor would hold, built in code: the persistent managers, GAME and MINI1..MINI8.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using BO.Global;
using BO.Manager;
using BO.MiniGame.mini00;
using BO.MiniGame.mini01;
using BO.MiniGame.mini02;
using BO.MiniGame.mini03;
using BO.MiniGame.mini04;
using BO.MiniGame.mini05;
using BO.MiniGame.mini06;
using BO.MiniGame.mini07;
using Prj.Game;
using Prj.Popup;
using Prj.Slide;
using Prj.Tuto;
using Prj.UI;

/// <summary>
/// Every builder creates GameObjects through Obj and its helpers, adds components with Add, and
/// fills the components' public fields with the children it just made, so these object names are
/// the names the tests look up and tap.
/// </summary>
public static class Scenes {
    // The mini-game objects of MINI1..MINI8: name and component.
    static readonly string[] miniNames = { "Mini00", "Mini01", "Mini02", "Game00", "Mini04", "Mini05", "Jump_Rope", "Mini07" };
    /// <summary>
    /// Must have the same length and order as miniNames: entry 3 puts Mini03 on the object named
    /// Game00, and entry 6 puts Mini06 on Jump_Rope.
    /// </summary>
    static readonly Action<GameObject>[] miniAdds = {
        go => Add<Mini00>(go), go => Add<Mini01>(go), go => Add<Mini02>(go), go => Add<Mini03>(go),
        go => Add<Mini04>(go), go => Add<Mini05>(go), go => Add<Mini06>(go), go => Add<Mini07>(go),
    };

    // Each popup class with the children and fields it reads, by DEFINE.POPUP_NAME.
    static readonly Dictionary<string, Action<GameObject>> popups = new Dictionary<string, Action<GameObject>> {
        ["PopupQuit"] = go => Add<PopupQuit>(go),
        ["PopupConfig"] = go => {
            PopupConfig p = Add<PopupConfig>(go);
            // Two marks each, Bgm0/Bgm1 and Sfx0/Sfx1; the settings test expects Sfx0 shown and
            // Sfx1 hidden once sound effects are switched off.
            p.gBgm = Objs("Bgm", go.transform, 2);
            p.gSfx = Objs("Sfx", go.transform, 2);
        },
        ["PopupRating"] = go => Add<PopupRating>(go).gStar = Objs("Star", go.transform, 5),
        ["PopupSale"] = go => Add<PopupSale>(go),
        ["PopupPhoto"] = go => Add<PopupPhoto>(go),
        ["PopupLogin"] = go => {
            PopupLogin p = Add<PopupLogin>(go);
            p.tEnergy = Txt("Energy", go.transform);
            p.tMoney = Txt("Money", go.transform);
        },
        ["PopupDailybonus"] = go => Add<PopupDailybonus>(go).gObj = Days(go.transform, 7, false),
        ["PopupDailyEvtbonus"] = go => Add<PopupDailyEvtbonus>(go).gObj = Days(go.transform, 15, true),
        ["PopupJobunlock"] = go => {
            PopupJobunlock p = Add<PopupJobunlock>(go);
            p.tJobName = Txt("JobName", go.transform);
            p.tJobDescription = Txt("JobDescription", go.transform);
            p.gShare = Obj("Share", go.transform, false);
            p.gImgParent = Obj("ImgParent", go.transform);
        },
        ["PopupMuscleType"] = go => Add<PopupMuscleType>(go),
        ["PopupSelectMuscle"] = go => Add<PopupSelectMuscle>(go).gPart = Objs("Part", go.transform, 7, false),
        ["PopupSkin"] = go => Add<PopupSkin>(go),
        ["PopupMinigame"] = go => Add<PopupMinigame>(go),
        ["PopupMiniSelect"] = go => Add<PopupMiniSelect>(go).gBtns = Objs("MiniBtn", go.transform, 8, false),
        ["PopupMiniStart"] = go => {
            PopupMiniStart p = Add<PopupMiniStart>(go);
            p.tJobName = Txt("JobName", go.transform);
            p.tJobDescription = Txt("JobDescription", go.transform);
        },
        ["PopupMiniTuto"] = go => Add<PopupMiniTuto>(go),
        ["PopupMiniResult"] = go => {
            PopupMiniResult p = Add<PopupMiniResult>(go);
            p.tScore = Txt("Score", go.transform);
            p.tJewel = Txt("Jewel", go.transform);
            p.tFan = Txt("Fan", go.transform);
            // Index 0 is the ad button, shown; index 1 is BtnGet2, hidden until the ad reward
            // swaps them.
            p.gBtns = new[] { Obj("BtnAd", go.transform), Obj("BtnGet2", go.transform, false) };
        },
        ["PopupPvpTuto"] = go => {
            PopupPvpTuto p = Add<PopupPvpTuto>(go);
            p.gScene = Objs("Page", go.transform, 2);
            // Prev is hidden and Next shown, matching the first of the two pages.
            p.gBtn = new[] { Obj("BtnPrev", go.transform, false), Obj("BtnNext", go.transform) };
        },
        ["PopupReadyToPvp"] = go => Add<PopupReadyToPvp>(go),
    };

    // Creates the persistent managers, registers the scenes and loads GAME (at the next frame).
    public static void Boot() {
        // Built inactive so that, in Unity, no Awake runs until every component is added and bgm
        // and sfx are assigned, at the SetActive(true) below.
        GameObject go = Obj("Managers", null, false);
        Add<DataMgr>(go);
        SoundMgr sound = Add<SoundMgr>(go);
        // The first AudioSource becomes the music source and the second the effects source; both
        // sit on the Managers object.
        sound.bgm = Add<AudioSource>(go);
        sound.sfx = Add<AudioSource>(go);
        Add<SceneMgr>(go);
        Add<BO.Platform.Analytics>(go);
        Add<Prj.Platform.AdmobMgr>(go);
        go.SetActive(true);

        Player.AddScene(DEFINE.SCENE.GAME.ToString(), BuildGame);
        for (int i = 0; i < miniNames.Length; i++) {
            // Each lambda gets its own copy because the for loop has a single i; capturing i would
            // make every builder call BuildMini(8) and index past the arrays.
            int idx = i;
            // Index 0 registers MINI1 and index 7 registers MINI8, because SCENE gives GAME the
            // value 0.
            Player.AddScene(((DEFINE.SCENE)(i + 1)).ToString(), () => BuildMini(idx));
        }
        SceneManager.LoadScene(DEFINE.SCENE.GAME.ToString());
    }

    static void BuildGame() {
        Camera cam = Comp<Camera>("Main Camera", null);
        // z -100 puts the camera in front of the objects built at z 0.
        cam.transform.localPosition = new Vector3(0, 0, -100);
        GameObject gm = Obj("GameMgr");
        Add<GameMgr>(gm);
        Add<LevelMgr>(gm);
        CharacterMgr ch = Comp<CharacterMgr>("Character", null);
        // Four hidden variants of each; wearing cloth skin 0 shows Cloth0.
        ch.gCloth = Objs("Cloth", ch.transform, 4, false);
        ch.gFace = Objs("Face", ch.transform, 4, false);
        ch.gHair = Objs("Hair", ch.transform, 4, false);
        Comp<BgMgr>("Bg", null);
        UiMgr ui = Comp<UiMgr>("UI", null);
        // The Ui prefix keeps the top bar's texts apart from the popups' Money, Jewel and Energy
        // texts.
        ui.tMoney = Txt("UiMoney", ui.transform);
        ui.tJewel = Txt("UiJewel", ui.transform);
        ui.tEnergy = Txt("UiEnergy", ui.transform);
        BuildSlides(cam);
        Comp<TutoMgr>("Tuto", null);
        // GAME gets all nineteen popups, one per POPUP_NAME entry.
        BuildPopups(DEFINE.POPUP_NAME);
    }

    // The panel area: tab marks with their badges, close button and six panels, closed.
    static void BuildSlides(Camera cam) {
        SlideMgr sm = Comp<SlideMgr>("SlideMgr", null);
        Transform st = sm.transform;
        sm.camera = cam;
        sm.rect = Obj("Panel", st).AddComponent<RectTransform>();
        sm.gCloseBtn = Obj("CloseBtn", st, false);
        sm.gNoneSelected = Objs("Tab", st, 6);
        // Tab0Selected..Tab5Selected are hidden siblings of the tabs, directly under SlideMgr.
        sm.gSelected = sm.gNoneSelected.Select(t => Obj(t.name + "Selected", st, false)).ToArray();
        // Each badge is a child of its tab, named by index: Slide1Badge sits under Tab1.
        sm.gUpAni = sm.gNoneSelected.Select((t, i) => Obj("Slide" + i + "Badge", t.transform, false)).ToArray();
        sm.gUpAniSelected = sm.gSelected.Select((t, i) => Obj("Slide" + i + "BadgeSelected", t.transform, false)).ToArray();
        // Slide0..Slide5 start hidden and are children of Panel.
        sm.gSlideList = Objs("Slide", sm.rect, 6, false);
        // Index 1 becomes WorkoutSld and index 4 SkinSld, matching SLIDE_WORKOUT and SLIDE_SKIN;
        // the other slides get a plain BaseSlide.
        sm.SlideList = sm.gSlideList.Select((go, i) => i == 1 ? Workouts(go) : i == 4 ? Skins(go) : Add<BaseSlide>(go)).ToArray();
        for (int i = 0; i < sm.SlideList.Length; i++) {
            // The cast follows the index: 0 gives SLIDE_MUSCLE and 5 gives SLIDE_SHOP; NONE is
            // never assigned here.
            sm.SlideList[i].type = (DEFINE.SLIDE)i;
            sm.SlideList[i].gUpIcon = sm.gUpAni[i];
            sm.SlideList[i].gUpIconSelected = sm.gUpAniSelected[i];
        }
    }

    // Panel 1: a scroll view with one row a workout.
    static BaseSlide Workouts(GameObject go) {
        WorkoutSld w = Add<WorkoutSld>(go);
        // The rows below are direct children of Scroll, with no separate content object.
        w.sr = Comp<ScrollRect>("Scroll", go.transform);
        w.sr.verticalScrollbar = Comp<Scrollbar>("Scrollbar", w.sr.transform);
        // Four rows, Workout0..Workout3, one per WORKOUT value in enum order.
        w.slot = Enumerable.Range(0, 4).Select(i => {
            string n = "Workout" + i;
            SldObjectWorkout s = Comp<SldObjectWorkout>(n, w.sr.transform);
            Transform t = s.transform;
            s.workoutType = (DEFINE.WORKOUT)i;
            s.tLv = Txt("Lv", t);
            s.tEnergy = Txt("Energy", t);
            s.tBtnUp = Txts("BtnUp", t, 2);
            s.tBtnEnergy = Txts("BtnEnergy", t, 2);
            // Each row has three button states, for example Workout0Up, Workout0Max and
            // Workout0Dis, all hidden until the slide picks one.
            s.gBtnAble = Obj(n + "Up", t, false);
            s.gMaxBtn = Obj(n + "Max", t, false);
            s.gDisBtn = Obj(n + "Dis", t, false);
            return s;
        }).ToArray();
        return w;
    }

    // Panel 4: four skin cards for each of cloth, face and hair.
    static BaseSlide Skins(GameObject go) {
        SkinSld sk = Add<SkinSld>(go);
        // k runs from 0 to 11: the category is k / 4 + 1 (CLOTH, FACE or HAIR) and the index is k
        // % 4, so k = 5 gives Skin2_1 with iType 2 and iIdx 1.
        sk.slot = Enumerable.Range(0, 12).Select(k => {
            string n = "Skin" + (k / 4 + 1) + "_" + (k % 4);
            SldObjectSkin c = Comp<SldObjectSkin>(n, go.transform);
            Transform t = c.transform;
            c.iType = k / 4 + 1;
            c.iIdx = k % 4;
            // gBtn[0] is Buy, [1] is Worn and [2] is Wear, named like Skin1_0Buy, all hidden.
            c.gBtn = new[] { "Buy", "Worn", "Wear" }.Select(b => Obj(n + b, t, false)).ToArray();
            c.gIcon = Objs("Icon", t, 4);
            c.tPrice = Txts("Price", t, 2);
            c.tEnergy = Txt("Energy", t);
            c.tLv = Txt("Lv", t);
            return c;
        }).ToArray();
        return sk;
    }

    // PopupMgr with its blocker and the named popups, built active so that their Awake parks them.
    static void BuildPopups(IEnumerable<string> names) {
        PopupMgr pm = Comp<PopupMgr>("PopupMgr", null);
        pm.goParent = pm.gameObject;
        pm.gBlocker = Obj("Blocker", pm.transform);
        // Each popup object is a child of PopupMgr and carries the key's name.
        foreach (string n in names) {
            popups[n](Obj(n, pm.transform));
        }
    }

    // A mini-game scene: camera, the how-to and result popups, then the game (its Start opens the how-to).
    static void BuildMini(int i) {
        // Unlike GAME, this camera stays at the origin.
        Comp<Camera>("Main Camera", null);
        // POPUP_NAME[15] and POPUP_NAME[16] give PopupMiniTuto and PopupMiniResult, so a mini
        // scene holds only these two popups.
        BuildPopups(new[] { DEFINE.POPUP.POPUP_MINIGAME_TUTO, DEFINE.POPUP.POPUP_MINIGAME_RESULT }.Select(p => DEFINE.POPUP_NAME[(int)p]));
        miniAdds[i](Obj(miniNames[i]));
    }

    // Daily reward days, each with its claimed and today marks.
    static DailyObj[] Days(Transform parent, int n, bool evt) {
        // Day0..Day(n-1) have a zero-based iDay; their Get and Today marks start hidden.
        return Enumerable.Range(0, n).Select(i => {
            DailyObj d = Comp<DailyObj>("Day" + i, parent);
            d.iDay = i;
            d.bEvent = evt;
            d.gGet = Obj("Get", d.transform, false);
            d.gToday = Obj("Today", d.transform, false);
            return d;
        }).ToArray();
    }

    /// <summary>
    /// With no parent the object sits at the scene root; it is active unless active is false.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, bool active = true) {
        GameObject go = new GameObject(name);
        if (parent != null) {
            go.transform.SetParent(parent);
        }
        if (!active) {
            go.SetActive(false);
        }
        return go;
    }

    /// <summary>
    /// Names start at prefix0: Objs("Tab", st, 6) makes Tab0..Tab5.
    /// </summary>
    static GameObject[] Objs(string prefix, Transform parent, int n, bool active = true) {
        return Enumerable.Range(0, n).Select(i => Obj(prefix + i, parent, active)).ToArray();
    }

    static T Add<T>(GameObject go) where T : Component, new() {
        return go.AddComponent<T>();
    }

    static T Comp<T>(string name, Transform parent) where T : Component, new() {
        return Add<T>(Obj(name, parent));
    }

    static Text Txt(string name, Transform parent) {
        return Comp<Text>(name, parent);
    }

    static Text[] Txts(string prefix, Transform parent, int n) {
        return Enumerable.Range(0, n).Select(i => Txt(prefix + i, parent)).ToArray();
    }
}
