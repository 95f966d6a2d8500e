using System.Reflection;
using UnityEngine;

/// <summary>The objects of a level scene that a host or a test reaches for.</summary>
public class GameLevel
{
    public GameLogic logic;
    public Transform player;
    public MyToucHPad touchPad;
    public GenerateEnemy generator;
    public AudioSource sounds;
    public Transform door;
}

/// <summary>
/// Builds the scenes in code, as the engine loads them from the scene files: objects, components,
/// layers, tags and the inspector fields wired.
/// </summary>
public static class Scenes
{
    public const int GroundLayer = 8, PlayerLayer = 9, EnemyDestroyLayer = 10, ObjectLayer = 11;

    public static T Make<T>(string name, float x = 0, float y = 0) where T : Component
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject.AddComponent<T>();
    }

    static Collider2D Box(string name, float x, float y, float width, float height, int layer, string tag = "Untagged")
    {
        Collider2D box = Make<Collider2D>(name, x, y);
        box.size = new Vector2(width, height);
        box.gameObject.layer = layer;
        box.gameObject.tag = tag;
        return box;
    }

    /// <summary>An inactive object that Instantiate copies, as a prefab.</summary>
    static Transform Ball(string name, bool isBonus)
    {
        BallLogic ball = Make<BallLogic>(name);
        ball.gameObject.AddComponent<Rigidbody2D>();
        ball.gameObject.AddComponent<Collider2D>().size = new Vector2(2, 2);
        ball.isBonus = isBonus;
        ball.groundLayer = 1 << GroundLayer;
        ball.objectLayer = 1 << ObjectLayer;
        ball.enemyDestroyLayer = 1 << EnemyDestroyLayer;
        ball.playerLayer = 1 << PlayerLayer;
        ball.gameObject.SetActive(false);
        return ball.transform;
    }

    public static GameLevel GameLevel1()
    {
        GameLevel level = new GameLevel();
        Box("Ground", 50, -0.5f, 200, 1, GroundLayer);
        Box("Abyss", 50, -40, 400, 2, EnemyDestroyLayer);

        // The touch pads come first, so the player reads this frame's touches.
        level.touchPad = Make<MyToucHPad>("TouchPad");
        level.touchPad.leftGUITexture = Make<GUITexture>("LeftPad");
        level.touchPad.rigthGUITexture = Make<GUITexture>("RightPad");

        CharacterControllerScript controller = Make<CharacterControllerScript>("Player", 0, 0.5f);
        GameObject player = controller.gameObject;
        player.tag = "Player";
        player.layer = PlayerLayer;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        player.AddComponent<Animator>();
        level.player = player.transform;
        controller.groundCheck1 = new GameObject("GroundCheck1").transform;
        controller.groundCheck2 = new GameObject("GroundCheck2").transform;
        controller.groundCheck1.parent = controller.groundCheck2.parent = level.player;
        controller.groundCheck1.localPosition = new Vector3(-0.3f, -0.5f, 0);
        controller.groundCheck2.localPosition = new Vector3(0.3f, -0.5f, 0);
        controller.whatIsGround1 = 1 << GroundLayer;
        controller.whatIsGround2 = 1 << ObjectLayer;

        controller.touchPad = level.touchPad;

        FireworkControl firework = Make<FireworkControl>("Firework");
        firework.gameObject.AddComponent<ParticleSystem>();
        firework.gameObject.SetActive(false);
        player.AddComponent<MainCharacterCollider>().fireworkPrefab = firework.transform;

        for (int i = 0; i < 5; i++)
        {
            Box("Star" + (i + 1), 3 + 3 * i, 0.5f, 1, 1, 0, "star").isTrigger = true;
            Box("Key" + (i + 1), 4.5f + 3 * i, 0.5f, 1, 1, 0, "key").isTrigger = true;
        }
        Collider2D door = Box("Door", 20, 1, 1, 2, 0, "mainDoor");
        door.isTrigger = true;
        level.door = door.transform;
        door.gameObject.AddComponent<OPenDoor>().door = level.door;

        level.generator = Make<GenerateEnemy>("EnemyGenerator", -10, 12);
        level.generator.enemyPrefab1 = Ball("EnemyBall", false);
        level.generator.bonusPrefab1 = Ball("BonusSmiley", true);
        level.generator.generateBonus = true;

        SoundsLogic sounds = Make<SoundsLogic>("Sounds");
        foreach (FieldInfo field in typeof(SoundsLogic).GetFields())
            if (field.FieldType == typeof(AudioClip)) field.SetValue(sounds, new AudioClip { name = field.Name });
        level.sounds = sounds.GetComponent<AudioSource>();

        GameLogic logic = level.logic = Make<GameLogic>("GameLogic");
        // Every GUI element of the level is its own object; only the HUD shows at the start.
        string hud = " gameTimeText PauseButton ExitButton starGUITexture keyGUITexture starGUIText keyGUIText ";
        foreach (FieldInfo field in typeof(GameLogic).GetFields())
        {
            if (field.FieldType != typeof(GUITexture) && field.FieldType != typeof(GUIText)) continue;
            Behaviour element = (Behaviour)new GameObject(field.Name).AddComponent(field.FieldType);
            element.enabled = hud.Contains(" " + field.Name + " ");
            field.SetValue(logic, element);
        }
        logic.playerDieAnimation = Make<ParticleSystem>("PlayerDie");
        logic.playerWinAnimation = Make<ParticleSystem>("PlayerWin");
        logic.player = level.player;

        Camera camera = Make<Camera>("Main Camera", 0, 2);
        camera.gameObject.tag = "MainCamera";
        camera.orthographicSize = 20;
        camera.gameObject.AddComponent<MyCameraFollow>().targetObject = level.player;
        return level;
    }

    public static MenuLogic MainMenu()
    {
        MenuLogic menu = Make<MenuLogic>("MenuLogic");
        for (int level = 1; level <= 25; level++)
        {
            UISprite[] sprites = new UISprite[5];
            for (int stars = 0; stars < sprites.Length; stars++) sprites[stars] = Make<UISprite>("Level" + level + "Stars" + stars);
            typeof(MenuLogic).GetField("starsSprites" + level).SetValue(menu, sprites);
        }
        menu.starsUnlockLabels = new UILabel[25];
        menu.lockSprites = new UISprite[25];
        for (int i = 0; i < 25; i++)
        {
            menu.starsUnlockLabels[i] = Make<UILabel>("UnlockLabel" + (i + 1));
            menu.lockSprites[i] = Make<UISprite>("Lock" + (i + 1));
        }
        menu.allStarsLabel = Make<UILabel>("AllStarsLabel");
        return menu;
    }
}
