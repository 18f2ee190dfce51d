// The three scenes, as the Unity scene files hold them: each builder makes the scene's objects,
// adds the scripts of src/, sets their serialized fields and leaves the panels shown later
// inactive. Art and sound are blank placeholders with names.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

/// <summary>
/// The builders run while Engine marks a load as building, so no Awake or OnEnable fires until the
/// whole scene exists and every field set here is in place; Engine.Load then wakes the active
/// roots.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each name is the key that SceneManager.LoadScene and Engine.Load look up, so a scene loaded
    /// under any other name throws KeyNotFoundException. Program loads SplashS first.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("SplashS", Splash);
        Engine.RegisterScene("MenuS", Menu);
        Engine.RegisterScene("GameS", Game);
    }

    static void Splash()
    {
        // GlobalVar and Sound are built only in the splash scene; SoundS's Awake calls
        // DontDestroyOnLoad, so Engine keeps the Sound object through later loads.
        new GameObject("GlobalVar", typeof(GlobalVarS));
        var sound = new GameObject("Sound");
        // The two AudioSources sit on one object; the arguments are evaluated left to right, so
        // the first goes to sfxSource and the second to bgmSource. The nine effect clips give
        // PlaySfx the indices 0 to 8.
        Set(sound.AddComponent<SoundS>(), ("sfxSource", sound.AddComponent<AudioSource>()), ("bgmSource", sound.AddComponent<AudioSource>()),
            ("sfxClips", Enumerable.Range(0, 9).Select(i => new AudioClip { name = "Sfx" + i }).ToArray()),
            ("bgmClips", new[] { new AudioClip { name = "Music" } }));
        Image splash = Picture("Splash", Ui("Canvas", null).transform);
        // SplashAnim finds SplashS with GetComponent, so both must sit on this same object.
        splash.gameObject.AddComponent<SplashS>();
        splash.gameObject.AddComponent<SplashAnim>();
    }

    static void Menu()
    {
        Transform canvas = Ui("Canvas", null).transform;
        // MenuM's panel fields are set at the end of the builder, once the panels exist.
        MenuM menuM = Add<MenuM>("MenuM", canvas);
        Image background = Add<Image>("Background", canvas);
        background.material = new Material { name = "Background" };
        Set(background.gameObject.AddComponent<AnimMatOffset>(), ("img", background));
        Image title = Picture("Title", canvas);
        // Ui gives every object a RectTransform, so title.transform is one and the cast at the
        // next Start line is valid.
        Set(title.gameObject.AddComponent<AnimScaleY>(), ("rect", title.transform));

        MenuS menuS = Add<MenuS>("Menu", canvas);
        Button start = Btn("Start", menuS.transform);
        ((RectTransform)start.transform).anchoredPosition = new Vector2(60, 0);
        Transform modes = Ui("Modes", menuS.transform).transform;
        Set(menuS, ("startBtn", start), ("creditBtn", Btn("Credits", menuS.transform)), ("fbBtn", Btn("Facebook", menuS.transform)),
            ("rectCont", modes), ("easyBtn", Btn("Easy", modes)), ("normalBtn", Btn("Normal", modes)), ("hardBtn", Btn("Hard", modes)));
        // The mode buttons start at x = -400 with y = 0, -60 and -120. GameScreen leaves out
        // objects at x <= -400, so they are not listed while they stay there.
        for (int i = 0; i < modes.childCount; i++) ((RectTransform)modes.GetChild(i)).anchoredPosition = new Vector2(-400, -60 * i);

        // Panel leaves the dialog inactive with a CanvasGroup. Once it is active, GameScreen
        // treats the last active object with a CanvasGroup as the open dialog and lists only what
        // is under it.
        CreditS credits = Panel<CreditS>("Credits", canvas);
        Label("Credits\nA princess quiz: match her name to her picture.", credits.transform);
        // Close is wired here by a listener, not through a serialized field.
        Btn("Close", credits.transform).onClick.AddListener(credits.ClickClose);
        ExitS exit = Panel<ExitS>("Exit", canvas);
        Label("Exit the game?", exit.transform);
        Set(exit, ("mgBtn0", Btn("More games: store link 1", exit.transform)), ("mgBtn1", Btn("More games: store link 2", exit.transform)),
            ("OkBtn", Btn("OK", exit.transform)), ("NoBtn", Btn("No", exit.transform)));
        Set(menuM, ("creditS", credits), ("menuS", menuS), ("exitS", exit));
    }

    static void Game()
    {
        Transform canvas = Ui("Canvas", null).transform;
        GameM gameM = Add<GameM>("GameM", canvas);
        QuestionS questionS = Add<QuestionS>("Questions", canvas);
        // The JSON is read from the Data folder beside the program; a missing file makes
        // File.ReadAllText throw and stops the load.
        string questions = Data("questions.json");
        var listQ = SimpleJSON.JSON.Parse(questions)["listQ"];
        var sprites = new Sprite[listQ.Count];
        // Each sprite goes to the slot given by its entry's sid, not by list order. Entries with
        // sid 2, 0, 1 fill slots 2, 0, 1. A sid outside 0..Count-1 throws
        // IndexOutOfRangeException, and a repeated sid leaves another slot null.
        for (int i = 0; i < listQ.Count; i++) sprites[listQ[i]["sid"].AsInt] = new Sprite { name = listQ[i]["name"].Value };
        // questionS gets the same text the sprites came from, so its questions and the sprite list
        // share one file.
        Set(questionS, ("spritePrincess", sprites.ToList()), ("lq", new TextAsset(questions)));

        GameCanvas gameCanvas = Add<GameCanvas>("GameCanvas", canvas);
        // The bar's name ends in "Bar", so GameScreen prints its fill as a percentage. ExpBar and
        // ContinueBar follow the same rule.
        Set(gameCanvas, ("questionT", Label("", gameCanvas.transform)), ("barTimerImg", Add<Image>("TimerBar", gameCanvas.transform)));
        Transform barLevel = Ui("Level", gameCanvas.transform).transform;
        Set(gameCanvas, ("barLevel", barLevel), ("levelT", Label("", barLevel)), ("barExpImg", Add<Image>("ExpBar", barLevel)));

        Transform gameCont = Ui("GameCont", canvas).transform;
        ImgItemS quesShape = Add<ImgItemS>("QuestionCard", gameCont);
        Set(quesShape, ("nameT", Label("", quesShape.transform)), ("spriteImg", quesShape.gameObject.AddComponent<Image>()));
        AnswerS answerS = Add<AnswerS>("Answers", gameCont);
        Label("Tap her name:", answerS.transform);
        // The answer item prefab is an asset, not part of the scene: it sits under an inactive holder.
        Image item = Add<Image>("AnswerItem", Ui("Prefabs", null, false).transform);
        // GameScreen checks for a Button before a Text. This row shows the first Text found on the
        // item or its children, which is the nameT label added next.
        item.gameObject.AddComponent<Button>();
        // spriteImg is the item's own Image. Clone remaps references into the copied tree, so each
        // copy's ImgItemS points at its own Image and label.
        Set(item.gameObject.AddComponent<ImgItemS>(), ("nameT", Label("", item.transform)), ("spriteImg", item));
        Set(answerS, ("answerIPref", item), ("asT", new TextAsset(Data("answers.json"))));

        AnimICChar animIC = Add<AnimICChar>("Character", canvas);
        Set(animIC, ("anim", animIC.gameObject.AddComponent<Animator>()));
        TutS tut = Add<TutS>("Tutorial", canvas);
        // Both are hidden after the balloon's label is added, so the label goes out of sight with
        // it.
        Image hand = Picture("Hand", tut.transform), balloon = Picture("Balloon", tut.transform);
        Label("Tap the name that matches her!", balloon.transform);
        hand.gameObject.SetActive(false);
        balloon.gameObject.SetActive(false);
        Set(tut, ("handImg", hand), ("balloonChatImg", balloon));

        ContinueS continueS = Panel<ContinueS>("Continue", canvas);
        Label("Time is up! Watch a video to continue?", continueS.transform);
        Set(continueS, ("YBtn", Btn("Yes", continueS.transform)), ("NBtn", Btn("No", continueS.transform)), ("barTimer", Add<Image>("ContinueBar", continueS.transform)));
        ResultS resultS = Panel<ResultS>("Result", canvas);
        // The particle system sits on the result panel itself.
        Set(resultS, ("modeT", Label("", resultS.transform)), ("resultT", Label("", resultS.transform)), ("homeBtn", Btn("Home", resultS.transform)),
            ("restartBtn", Btn("Restart", resultS.transform)), ("partHighestScore", resultS.gameObject.AddComponent<ParticleSystem>()));
        FullS fullS = Panel<FullS>("Full", canvas);
        Label("Get the full version, with no ads?", fullS.transform);
        Button buy = Btn("Yes", fullS.transform);
        // The store's purchase button on Yes, its answers bound to FullS as the scene bound them.
        buy.onClick.AddListener(() => Store.Purchase("full_version", fullS.SuccessBuyFull, fullS.FailedBuyFull));
        Set(fullS, ("YBtn", buy), ("NBtn", Btn("No", fullS.transform)));

        // gameM is set last, when everything it refers to exists. partRight and partLvlUp each get
        // their own root-level canvas child.
        Set(gameM, ("fullS", fullS), ("continueS", continueS), ("resultS", resultS), ("questionS", questionS), ("answerS", answerS),
            ("gameCont", gameCont), ("quesShape", quesShape), ("gameCanvas", gameCanvas), ("animIC", animIC),
            ("partRight", Add<ParticleSystem>("PartRight", canvas)), ("partLvlUp", Add<ParticleSystem>("PartLvlUp", canvas)));
    }

    static string Data(string file) => File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", file));

    /// <summary>
    /// parent null makes a root, which GameScreen and Engine.Load both start from. SetActive(true)
    /// on the new object changes nothing, and SetActive(false) only clears its flag.
    /// </summary>
    static GameObject Ui(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each call makes a new object, named name, holding that one component.
    /// </summary>
    static T Add<T>(string name, Transform parent) where T : Component => Ui(name, parent).AddComponent<T>();

    /// <summary>
    /// Every label object is named "Text", so it is found by its component, not its name.
    /// </summary>
    static Text Label(string text, Transform parent)
    {
        Text label = Add<Text>("Text", parent);
        label.text = text;
        return label;
    }

    static Image Picture(string sprite, Transform parent)
    {
        Image image = Add<Image>(sprite, parent);
        image.sprite = new Sprite { name = sprite };
        return image;
    }

    /// <summary>
    /// The caption is a child Text, which GameScreen.Label finds when the button has no Text of its
    /// own.
    /// </summary>
    static Button Btn(string label, Transform parent)
    {
        Button button = Add<Button>(label, parent);
        Label(label, button.transform);
        return button;
    }

    // A dialog: CanvasGroup and AnimShowUI, hidden until the code shows it.
    static T Panel<T>(string name, Transform parent) where T : Component
    {
        T panel = Add<T>(name, parent);
        Set(panel.gameObject.AddComponent<AnimShowUI>(), ("cg", panel.gameObject.AddComponent<CanvasGroup>()), ("rect", panel.transform));
        // Hidden last, after its components are added. A later SetActive(true) runs Awake and then
        // OnEnable on the panel's scripts.
        panel.gameObject.SetActive(false);
        return panel;
    }

    // The serialized fields, as the scene file sets them.
    static void Set(object target, params (string field, object value)[] fields)
    {
        // The field is looked up on the runtime type. A misspelt name gives null and the call
        // throws NullReferenceException, and a value of the wrong type makes SetValue throw
        // ArgumentException.
        foreach (var (field, value) in fields)
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}

// The splash animation: its event calls SplashS.FinishAnimSplash when it ends, 2 s in.
public class SplashAnim : MonoBehaviour
{
    float time;

    void Update()
    {
        // Time.deltaTime is the real time Engine.Frame passes, so at the host's roughly 33 ms
        // frames this reaches 2 s in about 60 frames.
        time += Time.deltaTime;
        if (time >= 2) GetComponent<SplashS>().FinishAnimSplash();
    }
}
