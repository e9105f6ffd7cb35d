// The scenes' objects: Unity scenes are engine content and are not written as files, so each scene the code
// loads has a builder here, raised by SceneManager.sceneLoaded, that creates the objects its scripts need with
// their fields wired (as the Unity editor would have them).
using System;
using SocketIO;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The ranking server the SocketIO object connects to: the setting RANK_SERVER_URL, else the stand-in on this machine.</summary>
    public static string ServerUrl => Environment.GetEnvironmentVariable("RANK_SERVER_URL") is string u && u != "" ? u : "http://127.0.0.1:3000";

    /// <summary>
    /// Matches the SceneManager.sceneLoaded handler signature and picks a builder by the loaded
    /// scene's name alone; the load mode is never read, so each load runs the full builder.
    /// </summary>
    public static void Build(Scene scene, LoadSceneMode mode)
    {
        switch (scene.name)
        {
            case "StarScene": StarScene(); break;
            case "ChooseLevelScene": ChooseLevelScene(); break;
            case "GameLevels": GameLevels(); break;
            case "CarPetPark": CarPetPark(); break;
            case "CarPetPark_Chack": CarPetPark_Chack(); break;
            // An unknown scene name only logs an error and creates no objects at all, not even the
            // Canvas and helpers from Common.
            default: Debug.LogError("no builder for scene " + scene.name); break;
        }
    }

    // ---- helpers
    static GameObject Obj(string name, GameObject parent = null, string tag = null)
    {
        // A null parent leaves the object at the scene root, and the tag is applied before
        // parenting.
        var go = new GameObject(name);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.SetParent(parent.transform);
        return go;
    }
    /// <summary>
    /// Creates a new object named name and returns only the component; code that needs the object
    /// itself reaches it through .gameObject, as the builders below do.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component => Obj(name, parent).AddComponent<T>();
    static Text Label(string name, GameObject parent) => Add<Text>(name, parent);
    /// <summary>
    /// Extension that sets a world position with z fixed at 0 and returns the same object, so it
    /// chains after Obj(...).
    /// </summary>
    static GameObject At(this GameObject go, float x, float y) { go.transform.position = new Vector3(x, y, 0); return go; }

    /// <summary>What every scene has: the Canvas, the SocketIO object, the AudioMaid object and SceneMaid.</summary>
    static GameObject Common(bool socket = true)
    {
        // Only the Canvas is returned, so builders can parent their UI under it; SocketIO,
        // AudioMaid and SceneMaid stay root objects.
        var canvas = Obj("Canvas");
        // The two CarPetPark builders pass false, so those scenes get no SocketIO object.
        if (socket)
        {
            var sio = Obj("SocketIO");
            // The address is read from ServerUrl when the scene is built; an empty RANK_SERVER_URL
            // counts as unset and gives the local address.
            sio.AddComponent<SocketIOComponent>().url = ServerUrl;
            sio.AddComponent<socketTestKK>();
        }
        var maid = Obj("AudioMaid", null, "AudioMaid");
        maid.AddComponent<AudioSource>();
        // AudioMaid.Self is pointed at the very object that carries the component.
        maid.AddComponent<AudioMaid>().Self = maid;
        Obj("SceneMaid").AddComponent<SceneMaid>();
        return canvas;
    }

    static void StarScene()
    {
        var canvas = Common();
        var star = Obj("StarSceneScr").AddComponent<StarSceneScr>();
        // 16 matches the 16 level balls and 16 doors that ChooseLevelScene builds.
        star.MaxLevelNum = 16;
        star.ConLogo = Obj("ConLogo", canvas);
        Obj("LogIn").AddComponent<LogIn>();
        // All three loaders sit on one Data object.
        var data = Obj("Data");
        data.AddComponent<LoadJson>();
        data.AddComponent<ExcelLoad>();
        data.AddComponent<LoadXML>();
    }

    static void ChooseLevelScene()
    {
        var canvas = Common();
        var list = Obj("ListObj", canvas);
        var scene = Obj("ChooseLevelScene").AddComponent<ChooseLevelScene>();
        scene.ListObj = list;
        // Slot i holds the ball for level i + 1, filled in by the loop below.
        scene.ArrLevelBall = new GameObject[16];
        for (int i = 0; i < 16; i++)
        {
            // Balls zigzag between x 1.5 (even i) and x 4 (odd i) and rise 1.2 per ball: i = 0 is
            // at (1.5, 1), i = 1 at (4, 2.2) and i = 15 at (4, 19).
            var ball = Obj("Level" + (i + 1), list).At(i % 2 == 0 ? 1.5f : 4f, 1 + i * 1.2f);
            ball.AddComponent<Image>();
            ball.AddComponent<Button>();
            // Holds the scene and the one-based level, so its LevelChange calls
            // scene.LevelChange(i + 1).
            var click = ball.AddComponent<LevelBallButton>();
            click.Scene = scene;
            click.Level = i + 1;
            ball.AddComponent<Animator>();
            Label("LevelNum", ball);
            Obj("Lock", ball);
            // Each ball gets a LevelNum label, a Lock child and a DackStar child holding StarL,
            // StarM and StarR.
            var dark = Obj("DackStar", ball);
            foreach (var s in new[] { "StarL", "StarM", "StarR" }) Obj(s, dark);
            scene.ArrLevelBall[i] = ball;
            // The lines are named "Line", "Line (1)" … "Line (15)", one per ball, all direct
            // children of ListObj.
            Add<Image>(i == 0 ? "Line" : "Line (" + i + ")", list);
        }
        // The field stores the input field's GameObject, not the InputField component.
        scene.oocj = Add<InputField>("oocj", canvas).gameObject;

        var tong = Obj("TONGYONG", canvas);
        tong.AddComponent<TONGYONG>();
        // Achieve is tagged "Achieve", sits under TONGYONG and carries its own TONGYONG, so this
        // scene has two TONGYONG components.
        Obj("Achieve", tong, "Achieve").AddComponent<Button>().gameObject.AddComponent<TONGYONG>();

        var power = Obj("UIPhsicalPower", canvas).AddComponent<UIPhsicalPower>();
        // Slider is stored as a GameObject, while Time and PowerText are stored as Text
        // components.
        power.Slider = Add<Slider>("Slider", power.gameObject).gameObject;
        power.Time = Label("Time", power.gameObject);
        power.PowerText = Label("PowerText", power.gameObject);

        var tri = Obj("ChooseSceneTriScr", canvas).AddComponent<ChooseSceneTriScr>();
        tri.Missile = Obj("Missile", tri.gameObject);
        tri.Missile.AddComponent<Rigidbody2D>();
        tri.Text = Label("Text", tri.gameObject).gameObject;
        tri.arrLevel = new GameObject[16];
        // The assignment inside the call stores door i + 1 in arrLevel[i] and then gives that door
        // a "lock" child.
        for (int i = 0; i < 16; i++) Obj("lock", tri.arrLevel[i] = Obj("Door" + (i + 1), tri.gameObject));

        var pages = Obj("UIChooseScene", canvas);
        pages.AddComponent<ScrollRect>();
        var chooser = pages.AddComponent<UIChooseScene>();
        chooser.pageNum = Label("PageNum", pages).gameObject;
        chooser.BG = Add<Image>("BG", pages).gameObject;

        Obj("SecneChance", canvas).AddComponent<SecneChance>();
        Obj("NextWord", canvas).AddComponent<NextWord>();
        var lang = Obj("langUI", canvas);
        lang.AddComponent<langUI>();
        Label("Text", lang);
        var music = Obj("musicbutton", canvas);
        music.AddComponent<Image>();
        music.AddComponent<musicbutton>();
        var option = Obj("OptionUI", canvas);
        option.AddComponent<OptionUI>();
        Obj("bg", option);
        var head = Obj("PlayerHead", canvas);
        head.AddComponent<Image>();
        head.AddComponent<ImageUI>();
    }
}

public static partial class Scenes
{
    /// <summary>
    /// Loads a prefab from the Resources folders; a path with no asset gives null.
    /// </summary>
    static GameObject Prefab(string path) => Resources.Load<GameObject>(path);

    static void GameLevels()
    {
        var canvas = Common();
        // The camera starts at (2.85, 5.05), the same point as the Plane object further down.
        var cam = Obj("Main Camera").At(2.85f, 5.05f);
        cam.AddComponent<Camera>();
        cam.AddComponent<GameCamera>();

        var level = Obj("GameLevelScr");
        var scr = level.AddComponent<GameLevelScr>();
        level.AddComponent<HelpYou>();
        // BG is a root object with a SpriteRenderer, outside the Canvas.
        scr.BG = Add<SpriteRenderer>("BG").gameObject;
        scr.ScoreObj = Label("Score", canvas).gameObject;
        scr.UIYouWin = Obj("UIYouWin", canvas);
        scr.UIPause = Obj("UIPause", canvas);
        scr.Slider = Add<Slider>("Slider", canvas).gameObject;
        scr.MissileShenyu = Label("MissileShenyu", canvas);

        // The window is cloned under a new topUi object, renamed to drop the "(Clone)" suffix
        // Instantiate adds, and hidden until Back shows it.
        var window = UnityEngine.Object.Instantiate(Prefab("Prefabs/UI/UI_Window"), Obj("topUi", canvas).transform);
        window.name = "UI_Window";
        window.SetActive(false);
        var exit = window.GetComponent<UIWindow>();
        // The texts are copied from Data.LanguageTextData at build time, so they stay in the
        // language loaded when the scene was built.
        exit.TopText.text = Data.LanguageTextData["outLevelTop"];
        exit.Text.text = Data.LanguageTextData["outLevelDoc"];
        // The buttons the editor wired to GameObject.SetActive: pause (UIPause on/off) and back (the exit window).
        Obj("Pause", canvas).AddComponent<Button>().gameObject.AddComponent<SetActiveButton>().Target = scr.UIPause;
        Obj("Back", canvas).AddComponent<Button>().gameObject.AddComponent<SetActiveButton>().Target = window;

        var number = Obj("UINumber", canvas);
        var digits = number.AddComponent<UINumber>();
        number.AddComponent<NumberUI>();
        // Every public instance field declared on UINumber itself (inherited ones excluded) gets a
        // child object with an Image, named after the field; adding such a field adds a child, and
        // SetValue throws ArgumentException if the field cannot hold a GameObject.
        foreach (var f in typeof(UINumber).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly))
            f.SetValue(digits, Add<Image>(f.Name, number).gameObject);

        var show = Obj("ShowStar", canvas);
        show.AddComponent<Button>();
        // Index 0 to 2 hold the Num1 to Num3 prefabs.
        show.AddComponent<ShowStar>().Num = new[] { Prefab("Prefabs/StarNum/Num1"), Prefab("Prefabs/StarNum/Num2"), Prefab("Prefabs/StarNum/Num3") };
        Obj("SecneChance", canvas).AddComponent<SecneChance>();
        Obj("TONGYONG", canvas).AddComponent<TONGYONG>();

        // The level's other pieces: the music player, the legacy placement scripts and the small behaviours.
        var music = Obj("AudioAdministrator");
        var bgm = music.AddComponent<AudioSource>();
        bgm.clip = Resources.Load<AudioClip>("BGM/bgm_1");
        // The music clip is loaded onto the AudioSource before that source is handed to
        // AudioAdministrator.LevelBGM.
        music.AddComponent<AudioAdministrator>().LevelBGM = bgm;
        // INSOBJ receives five prefabs from Resources, and GameObj and ObjData are added to the
        // same object.
        var ins = Obj("INSOBJ").AddComponent<INSOBJ>();
        ins.SoilObj = Prefab("Prefabs/Soil");
        ins.BOSSObj = Prefab("Prefabs/BOSS");
        ins.PlayerObj = Prefab("Prefabs/Player/Player_xiyi");
        ins.ConFanTanObj = Prefab("Prefabs/ConFanTanPine");
        ins.StarObj = Prefab("Prefabs/star");
        ins.gameObject.AddComponent<GameObj>();
        ins.gameObject.AddComponent<ObjData>();
        Obj("MoveType").AddComponent<MoveType>();
        Obj("Light").AddComponent<lightRotation>();
        Obj("Plane").At(2.85f, 5.05f);
        Obj("test").AddComponent<test>().camera = cam.GetComponent<Camera>();
    }

    /// <summary>A shop slot: the car's price tag, its "owned"/"in use" label and its coin icon.</summary>
    static CarPetUI CarSlot(int code, GameObject parent)
    {
        // Three slots per row: x = 1 + ((code - 1) % 3) * 1.8 and y = 9 - ((code - 1) / 3) * 2.2
        // with integer division, so code 1 is at (1, 9), code 5 at (2.8, 6.8) and code 10 at (1,
        // 2.4).
        var slot = Obj("CarPet" + code, parent).At(1 + (code - 1) % 3 * 1.8f, 9 - (code - 1) / 3 * 2.2f);
        var ui = slot.AddComponent<CarPetUI>();
        ui.PetCode = code;
        ui.CostImage = Add<Image>("Cost", slot);
        // The Label image and the CostCount text are both children of the Cost image.
        ui.CostChildImage = Add<Image>("Label", ui.CostImage.gameObject);
        ui.CostCounText = Label("CostCount", ui.CostImage.gameObject);
        // The field Makr holds the Mark image.
        ui.Makr = Add<Image>("Mark", slot);
        ui.Can = Add<Image>("Can", slot);
        return ui;
    }

    /// <summary>
    /// The label's parent is the new CanUI object, which receives the CanUI component.
    /// </summary>
    static void CanCount(GameObject canvas) => Label("CanCount", Obj("CanUI", canvas)).transform.parent.gameObject.AddComponent<CanUI>();

    static void CarPetPark()
    {
        var canvas = Common(false);
        var park = Obj("CarPetParkUI", canvas).AddComponent<CarPetParkUI>();
        park.butterText = Label("ButterText", park.gameObject);
        for (int code = 1; code <= 10; code++)
            typeof(CarPetParkUI).GetField("CarPet" + code).SetValue(park, CarSlot(code, canvas).gameObject);
        // CarPetValue lives on the same object as CarPetParkUI.
        park.gameObject.AddComponent<CarPetValue>();
        CanCount(canvas);
        Obj("TONGYONG", canvas).AddComponent<TONGYONG>();
        var spin = Obj("SpinAnimation", canvas).AddComponent<SpinAnimation>();
        spin.Player_xiaoji = Add<SkeletonAnimation>("Player_xiaoji", spin.gameObject);
    }

    static void CarPetPark_Chack()
    {
        var canvas = Common(false);
        var page = Obj("CarPetPark_Chack", canvas).AddComponent<CarPetPark_Chack>();
        page.text = Label("Doc", page.gameObject);
        page.Name = Label("Name", page.gameObject);
        page.BuyButton = Obj("BuyButton", page.gameObject);
        page.BuyButton.AddComponent<Button>();
        // BuyButton holds a Button and an Image; only the Image is kept in a field.
        page.BuyButtonImage = page.BuyButton.AddComponent<Image>();
        CanCount(canvas);
    }
}

/// <summary>A level ball's onClick as the editor wires it: ChooseLevelScene.LevelChange with the ball's level.</summary>
public class LevelBallButton : MonoBehaviour
{
    public ChooseLevelScene Scene;
    public int Level;
    /// <summary>
    /// Passes the stored level through unchanged, so each ball's click selects its own level.
    /// </summary>
    public void LevelChange() => Scene.LevelChange(Level);
}

/// <summary>A button's onClick as the editor wires it to GameObject.SetActive on another object.</summary>
public class SetActiveButton : MonoBehaviour
{
    public GameObject Target;
    /// <summary>
    /// Passes the bool straight through: true shows the target and false hides it.
    /// </summary>
    public void SetActive(bool on) => Target.SetActive(on);
}
