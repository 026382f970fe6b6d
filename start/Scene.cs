// Does the host's part that the engine's scene asset does in the game: creates the objects of the
// playfield, sets the scripts' public fields, and turns a player's lines into button presses and
// frames. The playfield is portrait, about 5.6 wide and 10 high, centred on 0.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using OnePF;
using UnityEngine;
using UnityEngine.UI;

public static class Scene {
    /// <summary>
    /// Names of UIController's screen fields, in the order Report lists the shown ones; Fields
    /// looks each one up by name, so each must be a public GameObject field.
    /// </summary>
    static readonly string[] screens = { "menuUI", "tutorialUI", "gameUI", "continueUI", "statsUI", "pauseUI", "settingsUI", "quitUI" };
    /// <summary>
    /// These are the UIController fields Report checks for shown buttons; rewardObjects holds two
    /// objects, so it counts as shown when either of them is.
    /// </summary>
    static readonly string[] buttons = { "rewardObjects", "removeAdsButton", "nukeButton" };
    /// <summary>
    /// This sets the length Load gives each public array field of UIController; an array field
    /// missing here makes the lookup in Load throw KeyNotFoundException.
    /// </summary>
    static readonly Dictionary<string, int> lengths = new Dictionary<string, int> {
        ["bestScoreTexts"] = 1, ["gamesPlayedTexts"] = 1, ["rewardObjects"] = 2, ["rewardInnerTexts"] = 2,
        ["rewardBonusTexts"] = 2, ["soundSprites"] = 2, ["tutorialSprites"] = 2, ["crossGameSprites"] = 9,
    };
    /// <summary>
    /// This holds the last reported text for each name ChangedTexts builds, so that only changes
    /// get printed; Load empties it, so a new scene reports all its non-empty texts again.
    /// </summary>
    static readonly Dictionary<string, string> shownTexts = new Dictionary<string, string>();

    static Scene() {
        // The handler is added once for the whole run, so any quit sets Quit; Load clears it
        // again.
        Application.quitting += () => Quit = true;
    }

    /// <summary>
    /// Set once the game has quit; no frame runs after it.
    /// </summary>
    public static bool Quit { get; private set; }

    /// <summary>
    /// Replaces the running scene with a new one and runs its first frame.
    /// </summary>
    public static void Load() {
        // Engine.Clear sends OnDisable to the old scene's running scripts, then drops every object
        // and contact, so the frames see only the objects made below.
        Engine.Clear();
        shownTexts.Clear();
        Quit = false;

        GameObject controllers = Make("Controllers");
        // Engine sends messages to scripts in the order objects and components were added, so this
        // list also fixes the order of these controllers' Awake, Start and Update.
        foreach (Type type in new[] { typeof(GamePreferences), typeof(LanguageController), typeof(EgoController), typeof(MissionController),
                typeof(AdsController), typeof(AdsUnityController), typeof(InAppController), typeof(OpenIABEventManager), typeof(PlayServicesController),
                typeof(FacebookController), typeof(TwitterController), typeof(CameraShake) })
            controllers.AddComponent(type);
        // Camera.main finds this object by its MainCamera tag.
        Make("Main Camera", null, 0, 0, "MainCamera").AddComponent<Camera>().transform.localPosition = new Vector3(0, 0, -10);

        Music music = Make("Music").AddComponent<Music>();
        music.musicSource = Make("music", music.transform).AddComponent<AudioSource>();
        music.soundSource = Make("sounds", music.transform).AddComponent<AudioSource>();
        music.sounds = Enumerable.Range(0, 29).Select(i => new AudioClip { name = "sound" + i }).ToArray();

        // The inner edges of these tall boxes lie at x ±2.7. They carry no script, so a contact
        // with a border reaches only the scripts on the other box.
        Make("LeftBorder", null, -2.8f, 0, "Untagged", 0.2f, 20);
        Make("RightBorder", null, 2.8f, 0, "Untagged", 0.2f, 20);

        GameController game = Make("Game").AddComponent<GameController>();
        game.leftBase = Shield(-1.8f);
        game.centerBase = Shield(0);
        game.rightBase = Shield(1.8f);

        GameObject player = Make("Player", null, 0, -3.85f, "Player", 0.5f, 0.5f);
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Animator>();
        player.AddComponent<PlayerController>();

        // Each pool is a parent whose items are its children, named and tagged alike. The
        // explosions get no box because their width is 0, so they never take part in contacts.
        Pool<PlayerBulletsController>("PlayerBullets", "PlayerBullet", 10, 0.1f, 0.3f, typeof(PlayerBullet));
        Pool<EnemyBulletsController>("EnemyBullets", "EnemyBullet", 10, 0.1f, 0.3f, typeof(EnemyBullet));
        Pool<RepairsController>("Repairs", "Repair", 3, 0.3f, 0.3f, null);
        Pool<EnemyExplosion>("Explosions", "Untagged", 10, 0, 0, typeof(ParticleSystem));

        // Six rows of six, the top row first, so that the last six children are the bottom row.
        EnemiesController enemies = Make("Enemies", null, 0, 0.25f).AddComponent<EnemiesController>();
        enemies.bodySprites = new[] { new Sprite(), new Sprite() };
        for (int i = 0; i < 36; i++) {
            // Column i % 6 and row i / 6, with integer division. For example, enemy 7 gets local x
            // -1.875 + 0.75 = -1.125 and y 3.75 - 1 = 2.75, which is world y 3.0 under the parent
            // at 0.25.
            GameObject enemy = Make("Enemy", enemies.transform, -1.875f + 0.75f * (i % 6), 3.75f - i / 6, "Enemy", 0.5f, 0.5f);
            enemy.AddComponent<Animator>();
            Enemy script = enemy.AddComponent<Enemy>();
            script.bodySpriteRenderer = enemy.AddComponent<SpriteRenderer>();
            script.lips = Make("lips", enemy.transform);
            script.mounth = Make("mounth", enemy.transform);
            script.life = 1;
        }

        // The boss starts at y 7, above the playfield's top edge at about 5.
        GameObject bossObject = Make("Boss", null, 0, 7, "Boss", 1.5f, 1);
        bossObject.AddComponent<Animator>();
        BossController boss = bossObject.AddComponent<BossController>();
        boss.bodySpriteRenderer = bossObject.AddComponent<SpriteRenderer>();
        boss.bodySprites = new[] { new Sprite(), new Sprite() };
        boss.lips = Make("lips", boss.transform);
        boss.mounth = Make("mounth", boss.transform);

        LivesController lives = Make("Lives").AddComponent<LivesController>();
        lives.lives = Make("hearts", lives.transform);
        for (int i = 0; i < 5; i++)
            Make("heart", lives.lives.transform).AddComponent<Animator>();

        // Every public field of the UI gets its own object; arrays as long as the code indexes.
        GameObject canvas = Make("Canvas");
        UIController ui = canvas.AddComponent<UIController>();
        // Only fields that UIController declares itself are filled, each from a new object under
        // the canvas.
        foreach (FieldInfo field in typeof(UIController).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
            if (field.FieldType.IsArray) {
                // For example, rewardObjects gets two objects named rewardObjects[0] and
                // rewardObjects[1].
                Array items = Array.CreateInstance(field.FieldType.GetElementType(), lengths[field.Name]);
                for (int i = 0; i < items.Length; i++)
                    items.SetValue(UIPart(field.FieldType.GetElementType(), field.Name + "[" + i + "]", canvas), i);
                field.SetValue(ui, items);
            } else {
                field.SetValue(ui, UIPart(field.FieldType, field.Name, canvas));
            }
        }

        // Each button lies on its screen; the nuke button waits hidden until enough kills
        ui.rewardObjects[0].transform.parent = ui.menuUI.transform;
        // Each button keeps its local position, and its activeInHierarchy now follows its
        // screen's, which is what Report tests.
        ui.rewardObjects[1].transform.parent = ui.continueUI.transform;
        ui.removeAdsButton.transform.parent = ui.settingsUI.transform;
        ui.nukeButton.transform.parent = ui.gameUI.transform;
        ui.nukeButton.SetActive(false);
        // This first frame awakes and starts every script made above, then runs their first Update
        // and the contacts.
        Engine.Frame();
    }

    /// <summary>
    /// A collider is added only when the width is positive; its box is width by height around the
    /// object's position.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, string tag = "Untagged", float width = 0, float height = 0) {
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.parent = parent;
        made.transform.localPosition = new Vector3(x, y, 0);
        if (width > 0)
            made.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return made;
    }

    /// <summary>
    /// A shield of two rows of three parts.
    /// </summary>
    static BaseController Shield(float x) {
        GameObject shield = Make("Shield", null, x, -2.5f);
        for (int i = 0; i < 6; i++)
            Make("part", shield.transform, -0.3f + 0.3f * (i % 3), 0.3f * (i / 3), "Base", 0.3f, 0.3f).AddComponent<BasePart>();
        return shield.AddComponent<BaseController>();
    }

    static void Pool<TController>(string name, string tag, int count, float width, float height, Type item) where TController : Component {
        GameObject pool = Make(name);
        for (int i = 0; i < count; i++) {
            GameObject made = Make(tag, pool.transform, 0, 0, tag, width, height);
            if (item != null)
                made.AddComponent(item);
        }
        pool.AddComponent<TController>();
    }

    /// <summary>
    /// A Sprite is not a component, so a Sprite field gets a bare named sprite, a GameObject field
    /// gets the new object itself, and any other type is added to that object as a component.
    /// </summary>
    static object UIPart(Type type, string name, GameObject canvas) {
        if (type == typeof(Sprite))
            return new Sprite { name = name };
        GameObject part = Make(name, canvas.transform);
        return type == typeof(GameObject) ? part : part.AddComponent(type);
    }

    public static void Frames(float seconds) {
        // One frame runs per 1/60 second, rounded: 0.5 s gives 30 frames and 0.008 s gives none.
        // The loop stops early once the game quits.
        for (int i = 0; i < Math.Round(seconds * 60) && !Quit; i++)
            Engine.Frame();
    }

    /// <summary>
    /// One line of input: `wait S` runs S seconds of frames, `Escape` presses the back key for a
    /// frame, and any other line presses the UI's button of that name (with its argument) and
    /// runs one frame.
    /// </summary>
    public static void Do(string line) {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) {
            // A blank line still runs one frame.
            Engine.Frame();
        } else if (words[0] == "wait") {
            // A wait with no number throws IndexOutOfRangeException, and an unreadable number
            // throws FormatException; Program catches both.
            Frames(float.Parse(words[1], CultureInfo.InvariantCulture));
        } else if (words[0] == "Escape") {
            // The key stays down only for this frame, since Frame clears the keys at its end.
            Engine.PressKey(KeyCode.Escape);
            Engine.Frame();
        } else {
            // Only a public method of UIController whose name matches exactly counts as a button.
            MethodInfo button = typeof(UIController).GetMethod(words[0]);
            if (button == null) {
                Console.WriteLine("no button " + words[0]);
                return;
            }
            // Every parameter gets the same second word, converted to its type. A button that
            // takes a parameter but has no second word throws IndexOutOfRangeException before it
            // is pressed.
            object[] args = button.GetParameters().Select(p => Convert.ChangeType(words[1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            try {
                button.Invoke(UIController.Instance, args);
            } catch (TargetInvocationException e) {
                // A failure inside the press is printed to standard error, and the frame below
                // still runs.
                Console.Error.WriteLine(words[0] + ": " + e.InnerException);
            }
            // What the press itself changed, before the frame after it
            string changed = ChangedTexts();
            if (changed.Length > 0)
                Console.WriteLine(changed);
            Engine.Frame();
        }
    }

    /// <summary>
    /// The screen shown, score, level, lives and the buttons shown, then each UI text that
    /// changed since the last report.
    /// </summary>
    public static string Report() {
        GameController game = GameController.Instance;
        // A screen counts as shown by its own active flag, whatever its parent's state, so more
        // than one can be listed.
        string shown = string.Join(" ", screens.Where(s => Fields<GameObject>(s)[0].activeSelf));
        // A button on a hidden screen is not listed, because buttons are tested by
        // activeInHierarchy.
        string shownButtons = string.Join(" ", buttons.Where(b => Fields<GameObject>(b).Any(o => o.activeInHierarchy)).DefaultIfEmpty("none"));
        string status = "screen " + shown + ", score " + game.Score + ", level " + game.Level + ", lives " + game.Lives + ", buttons: " + shownButtons;
        if (UIController.Instance.gameUI.activeSelf)
            status += Environment.NewLine + Playfield();
        string changed = ChangedTexts();
        return changed.Length > 0 ? status + Environment.NewLine + changed : status;
    }

    /// <summary>
    /// What the game screen would draw: the ship, the enemies, the boss, the shields' parts and
    /// the falling repairs, at their world positions.
    /// </summary>
    static string Playfield() {
        GameObject ship = PlayerController.Instance.gameObject;
        GameObject[] enemies = Children(EnemiesController.Instance.transform).Where(e => e.activeSelf).ToArray();
        GameObject boss = BossController.Instance.gameObject;
        GameController game = GameController.Instance;
        // For each shield this counts how many of its six parts are still active, as in 6/6/3.
        string shields = string.Join("/", new[] { game.leftBase, game.centerBase, game.rightBase }.Select(b => Children(b.transform).Count(p => p.activeSelf)));
        string[] repairs = Children(RepairsController.Instance.transform).Where(r => r.activeSelf).Select(r => At(r)).ToArray();
        return "playfield: " + (ship.activeSelf ? "ship x " + Number(ship.transform.position.x) : "ship gone")
            + ", enemies " + enemies.Length + (enemies.Length > 0 ? " lowest y " + Number(enemies.Min(e => e.transform.position.y)) : "")
            + ", boss " + (boss.activeSelf ? "at " + At(boss) : "off")
            + ", shields " + shields
            + ", repairs " + (repairs.Length > 0 ? "at " + string.Join(" ", repairs) : "none");
    }

    static GameObject[] Children(Transform parent) {
        return Enumerable.Range(0, parent.childCount).Select(i => parent.GetChild(i).gameObject).ToArray();
    }

    static string At(GameObject made) {
        return Number(made.transform.position.x) + "/" + Number(made.transform.position.y);
    }

    static string Number(float value) {
        // This gives two decimals with a point whatever the machine's culture, so 3 prints as
        // 3.00.
        return value.ToString("0.00", CultureInfo.InvariantCulture);
    }

    static string ChangedTexts() {
        List<string> lines = new List<string>();
        foreach (FieldInfo field in typeof(UIController).GetFields().Where(f => f.FieldType == typeof(Text) || f.FieldType == typeof(Text[]))) {
            Text[] texts = Fields<Text>(field.Name);
            for (int i = 0; i < texts.Length; i++) {
                string name = field.FieldType.IsArray ? field.Name + "[" + i + "]" : field.Name;
                shownTexts.TryGetValue(name, out string before);
                // A missing entry counts as empty, so a text that is still empty at its first
                // check is not listed; newlines are shown as \n to keep each text on one line.
                if ((before ?? "") != texts[i].text)
                    lines.Add("  " + name + ": " + texts[i].text.Replace("\n", "\\n"));
                shownTexts[name] = texts[i].text;
            }
        }
        return string.Join(Environment.NewLine, lines);
    }

    static T[] Fields<T>(string name) {
        object value = typeof(UIController).GetField(name).GetValue(UIController.Instance);
        // An array field comes back as it is, and a single value is wrapped in a one-item array,
        // so callers treat both alike.
        return value is T[] array ? array : new[] { (T)value };
    }
}
