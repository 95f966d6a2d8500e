/*
 * Runs a single level's state. On Start it resets shared static flags and counters, and Update
 * then advances a play timer that holds still while paused. When the player wins or dies, it plays
 * a particle effect and hides the player; on a win it also animates up to four reward stars and
 * saves the level's best star count to PlayerPrefs. The static fields link it to the other
 * scripts: MainCharacterCollider raises numberOfStars, numberOfKeys and isWin, while GenerateEnemy
 * reads the start, pause and end flags, sets bonusSmileyGenerated and takes pooled balls from
 * freeEnemyBalls1. All screen positions are computed once in Start, OnGUI reapplies them and picks
 * a result window, and MenuOperations, called at the end of Update, turns button presses into
 * pausing, quitting or scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameLogic : MonoBehaviour
{
    public float timeToGetBonusStar  = 60f; //если успеет за это время, то получит 5ю звезду
    public int allStars = 5; // всего в уровне 5 звезд (не считая 2 начисленных за прохождение и победу)
    public int allKeys = 5; // всего в уровне 5 ключей (не считая 2 начисленных за прохождение и победу)

    #region Get and Set propeties

    /// <summary>
    /// Read by GenerateEnemy to time the bonus smiley; only Update writes the backing field.
    /// </summary>
    public static float CurrentGameTime
    {
        get { return currentGameTime; }
    }

    /// <summary>
    /// Static copies of the inspector values, filled in Start, so other scripts such as
    /// GenerateEnemy and MainCharacterCollider can read them without a reference to this component.
    /// </summary>
    public static float TimeToGetBonusStar { get; set; }

    public static int AllStars { get; set; }

    public static int AllKeys { get; set; }

    /// <summary>
    /// These flags are static, so they outlive a scene load; Start resets each of them, so a new
    /// level begins clean.
    /// </summary>
    public static bool isStarting { get; set; }

    public static bool isWin { get; set; }

    public static bool isPause { get; set; }

    public static bool isPauseMenu { get; set; }

    public static bool isReadyToExit { get; set; }

    public static bool isDie { get; set; }
    #endregion

    // для отображения времени игры
    public GUIText gameTimeText;
    /// <summary>
    /// This class only ever disables this text, in the pause-menu and no-window branches of OnGUI.
    /// </summary>
    public GUIText pauseText;

    /// <summary>
    /// Must be 1 or more: it builds the PlayerPrefs key and the scene names, and OnGUI indexes
    /// MenuLogic.StarsToUnlockLevels with curLevel - 1.
    /// </summary>
    public int curLevel = 1; //текущий уровень
    public static int numberOfStars;  // создаем переменную для хранения количества звезд, которые уже собрали

    /// <summary>
    /// Compared with AllKeys by MainCharacterCollider to open the door and allow the win.
    /// </summary>
    public static int numberOfKeys;  // создаем переменную для хранения количества ключей, которые уже собрали

    // Sets the game's time
    private static float currentGameTime = 0;

    // Is bonus smiley cauhgt
    public static bool bonusSmileyCaught;

    // Bonus smiley was generated in the current level
    public static bool bonusSmileyGenerated;

    // Bonus smiley was lost
    public static bool bonusSmileyLost;

    // Interval in seconds between two status changes for bonusSmileyWarningStatus
    private float bonusSmileyWarningInterval = 1f;

    // Timestamp for last status change for bonusSmileyWarningStatus
    private float lastSmileyWarningChange;

    // текстура для изображения звезд в правом верхнем углу
    public GUITexture starGUITexture;

    // текстура для изображения ключей в правом верхнем углу
    public GUITexture keyGUITexture;

    // текстура для изображения бонусного улыбака в правом верхнем углу
    public GUITexture bonusGUITexture;

    // Текст для отображения звезд в правом верхнем углу
    public GUIText starGUIText;

    // Текст для отображения ключей в правом верхнем углу
    public GUIText keyGUIText;

    // Текст для отображения шрифта ключей в правом верхнем углу
    private int keyGUITextFontSize = 26;

    // Текст для отображения шрифта звезд в правом верхнем углу
    private int starGUITextFontSize = 26;

    //результирующее окно
    public GUITexture resultWindow;

    public GUITexture winStarGUITexture1;

    public GUITexture winStarGUITexture2;

    public GUITexture winStarGUITexture3;

    public GUITexture winStarGUITexture4;

    public GUITexture winGuiForStarsTexture1;

    public GUITexture winGuiForTimeTexture2;

    public GUITexture winGuiForWinTexture3;

    public GUITexture winGuiForBonusTexture4;



    /// <summary>
    /// Zero means the timer has not started yet; Update sets it on the first frame where isStarting
    /// is true.
    /// </summary>
    private float startTime = 0f;
    /// <summary>
    /// Zero means no pause is in progress; it holds the time the current pause began.
    /// </summary>
    private float startPauseTime = 0f;



    //кнопки
    public GUITexture ExitButton; // кнопка выхода из игры (в меню)
    public GUITexture PauseButton; // кнопка паузы
    public GUITexture QuitButton; // кнопка "выход из игры"
    public GUITexture RestartButton; //кнопка "начать уровень сначала"
    public GUITexture NextButton; //кнопка "перейти к следующему уровню"
    public GUITexture MenuPauseButton; //кнопка "меню паузы"


    /// <summary>
    /// Latch so the star result is written to PlayerPrefs once per win rather than on every frame
    /// of the win state.
    /// </summary>
    private bool isDataSave = false;

    /// <summary>
    /// Pool of inactive enemy balls; GenerateEnemy dequeues one to reuse and instantiates a new
    /// prefab when the queue is empty.
    /// </summary>
    public static Queue<Transform> freeEnemyBalls1; //free balls from goaway player state 1


    #region Dynamic GUI pixelInsets
    // PauseButton
    Rect PauseButtonpixelInset;
    /// <summary>
    /// Like the other layout values in this region, computed once in Start from the screen size at
    /// that time and applied in OnGUI.
    /// </summary>
    Rect QuitButtonPixelInset;
    Rect RestartButtonPixelInset;
    Rect NextButtonPixelInset;

    //gameTimeText
    Vector2 textTimeToEndpixelOffset;
    int textTimeToEndfontSize;

    //starGUITexture
    Rect starGUITexturepixelInset;
    Rect keyGUITexturepixelInset;
    Rect bonusGUITexturepixelInset;

    //starGUIText
    Vector2 starGUITextpixelOffset;
    Vector2 keyGUITextpixelOffset;

    //winStarGUITexture1

    Rect winStarGUIPixelInset_StartPoint1;
    /// <summary>
    /// Each reward star starts from the HUD element it rewards and is moved toward its EndPoint row
    /// inside the result window.
    /// </summary>
    Rect winStarGUIPixelInset_StartPoint2;
    Rect winStarGUIPixelInset_StartPoint3;
    Rect winStarGUIPixelInset_StartPoint4;

    Rect winStarGUIPixelInset_EndPoint1;
    Rect winStarGUIPixelInset_EndPoint2;
    Rect winStarGUIPixelInset_EndPoint3;
    Rect winStarGUIPixelInset_EndPoint4;

    /// <summary>
    /// An eighth of the result window's height; it sizes the reward stars and spaces the rows of
    /// the result window.
    /// </summary>
    float winStarWidth;

    //finalScoreWindowRect
    Rect finalScoreWindowRect;

    // starForStarsGUIText
    public GUIText starForStarsGUIText;
    public GUIText starForWinGUIText;
    public GUIText starForTimeGUIText;
    public GUIText starForSpecEnemyGUIText;

    //winTextLose

    public GUIText resultTextLose;
    public GUIText resultTextWin;
    public GUIText resultTextPauseMenu;
    int resultTextSizeLose;
    int resultTextSizeWin;
    int resultTextSizePauseMenu;
    Vector2 resultTextPixelOffset;

    //starForStarsGUIText
    Vector2 starForStarsGUITextpixelOffset;
    Vector2 starForTimeGUITextpixelOffset;
    Vector2 starForWinGUITextpixelOffset;
    Vector2 starForSpecEnemyGUITextpixelOffset;

    #endregion

    public ParticleSystem playerDieAnimation;
    public ParticleSystem playerWinAnimation;
    public Transform player;



    /// <summary>
    /// Resets all static state left over from a previous level, then builds the whole GUI layout
    /// from Screen.width and Screen.height.
    /// </summary>
    void Start()
    {
        numberOfStars = 0; // создаем переменную для хранения количества звезд, которые уже собрали
        numberOfKeys = 0; // создаем переменную для хранения количества ключей, которые уже собрали
        currentGameTime = 0;
        isStarting = false;  // игровой процесс начался (включаем)
        isWin = false; //выиграли. Включаем, когда доедем до двери
        isPause = false; //пауза. Включаем вместе с pausePanel
        isPauseMenu = false; //пауза. Включаем вместе с pausePanel
        isReadyToExit = false;
        isDie = false; //мы умерли

        // Both effects stay stopped until Update plays one of them on death or win.
        playerDieAnimation.Stop();
        playerWinAnimation.Stop();

        // Copies the inspector totals into the statics before any gameplay code compares counts
        // against them.
        AllStars = allStars;
        AllKeys = allKeys;

        TimeToGetBonusStar = timeToGetBonusStar;

        bonusSmileyCaught = false;
        bonusSmileyGenerated = false;
        bonusSmileyLost = false;

        // Starts the one-second blink interval of the bonus icon from the time the level loaded.
        lastSmileyWarningChange = Time.time;

        startTime = 0f;
        startPauseTime = 0f;

        isDataSave = false;

        // A fresh queue per level keeps transforms from an earlier scene out of the pool.
        freeEnemyBalls1 = new Queue<Transform>();


        // The pause button is a square of one fifteenth of the screen width, inset by one percent
        // from the top-right corner. E.g. 1500x900 gives size 100 at x 1385, y 791.
        float pauseButtonScreenSize = Screen.width / 15f;
        float PauseButtonPixelInsetX = Screen.width - pauseButtonScreenSize - Screen.width / 100f;
        float PauseButtonPixelInsetY = Screen.height - pauseButtonScreenSize - Screen.height / 100f;
        PauseButtonpixelInset = new Rect(PauseButtonPixelInsetX, PauseButtonPixelInsetY,
            pauseButtonScreenSize,
            pauseButtonScreenSize);

        // Truncated to an int because it doubles as the timer's font size; 1500 wide gives 75.
        int menuButtonScreenSize = (int)(Screen.width / 20f);

        // The timer text sits a fifth of the button size to the left of the pause button and level
        // with the button's middle.
        float textTimeToEndpixelOffsetX = PauseButtonPixelInsetX - pauseButtonScreenSize / 5;

        textTimeToEndpixelOffset = new Vector2(textTimeToEndpixelOffsetX,
            PauseButtonPixelInsetY + pauseButtonScreenSize / 2);
        textTimeToEndfontSize = menuButtonScreenSize;


        //GUITextures

        float starGUITextureScreenSize = Screen.width / 20f;
        // The HUD icons stack down the left edge: star at the top, key below it, bonus below the
        // key, each placed one icon height lower.
        float keyGUITextureScreenSize = Screen.width / 13f;
        float bonusGUITextureScreenSize = Screen.width / 13f;

        float starGUITexturepixelInsetX = Screen.width / 100f;
        float starGUITexturepixelInsetY = Screen.height - starGUITextureScreenSize - Screen.height / 100f;

        float keyGUITexturepixelInsetX = Screen.width / 100f;
        float keyGUITexturepixelInsetY = starGUITexturepixelInsetY - keyGUITextureScreenSize;

        float bonusGUITexturepixelInsetX = Screen.width / 100f;
        float bonusGUITexturepixelInsetY = keyGUITexturepixelInsetY - bonusGUITextureScreenSize;

        // Font sizes scale with the screen width: at 1500 wide, HUD counters use 60, the lose text
        // 300, the win text 500 and the pause-menu text 250.
        keyGUITextFontSize = Screen.width/25;
        starGUITextFontSize = Screen.width / 25;
        resultTextSizeLose = Screen.width/5;
        resultTextSizeWin = Screen.width / 3;
        resultTextSizePauseMenu = Screen.width / 6;

        // Result texts are anchored at the horizontal centre and at 60 percent of the screen
        // height.
        resultTextPixelOffset = new Vector2(Screen.width/2f, Screen.height*0.6f);


        starGUITexturepixelInset = new Rect(starGUITexturepixelInsetX,
            starGUITexturepixelInsetY,
            starGUITextureScreenSize,
            starGUITextureScreenSize);

        keyGUITexturepixelInset = new Rect(keyGUITexturepixelInsetX,
            keyGUITexturepixelInsetY,
            keyGUITextureScreenSize,
            keyGUITextureScreenSize);

        bonusGUITexturepixelInset = new Rect(bonusGUITexturepixelInsetX,
            bonusGUITexturepixelInsetY,
            bonusGUITextureScreenSize,
            bonusGUITextureScreenSize);

        // Both counter texts use the key icon's width for their x, so they line up even though the
        // star icon is smaller.
        starGUITextpixelOffset =
            new Vector2(
                Screen.width / 100f + keyGUITextureScreenSize + 10,
                starGUITexturepixelInsetY + Screen.height / 14f);

        keyGUITextpixelOffset =
            new Vector2(Screen.width / 100f + keyGUITextureScreenSize + 10,
                keyGUITexturepixelInsetY + Screen.height / 11f);

        // The result window is half the screen wide and centred; at 1500x900 it spans x 375 to
        // 1125, y 198, height 648.
        finalScoreWindowRect = new Rect(Screen.width/2f - Screen.width/4f,
            Screen.height*0.22f,
            Screen.width/2f, Screen.height*0.72f);

        // E.g. a window height of 648 gives reward stars 81 pixels wide.
        winStarWidth = finalScoreWindowRect.height * 0.125f;

        // The win star flies from the key icon, the all-stars star from the star icon, the time
        // star from the timer text and the bonus star from the bonus icon.
        winStarGUIPixelInset_StartPoint1 = keyGUITexturepixelInset;
        winStarGUIPixelInset_StartPoint2 = starGUITexturepixelInset;
        winStarGUIPixelInset_StartPoint3 = new Rect(textTimeToEndpixelOffset.x, textTimeToEndpixelOffset.y, winStarWidth, winStarWidth);
        winStarGUIPixelInset_StartPoint4 = bonusGUITexturepixelInset;

        // Places the reward stars at their start points now; Update enables and moves them only
        // once the level is won.
        winStarGUITexture1.pixelInset = new Rect(winStarGUIPixelInset_StartPoint1.x,
            winStarGUIPixelInset_StartPoint1.y, winStarWidth,winStarWidth);
        winStarGUITexture2.pixelInset = new Rect(winStarGUIPixelInset_StartPoint2.x,
            winStarGUIPixelInset_StartPoint2.y, winStarWidth,winStarWidth);
        winStarGUITexture3.pixelInset = new Rect(winStarGUIPixelInset_StartPoint3.x,
            winStarGUIPixelInset_StartPoint3.y, winStarWidth,winStarWidth);
        winStarGUITexture4.pixelInset = new Rect(winStarGUIPixelInset_StartPoint4.x,
            winStarGUIPixelInset_StartPoint4.y, winStarWidth,winStarWidth);

        //QuitButtonPixelInset
        float QuitButtonPixelInsetX = finalScoreWindowRect.x + finalScoreWindowRect.width / 6;
        // The three buttons sit half a button above the window's lower edge; Quit's left edge is a
        // sixth of the way across the window.
        float QuitButtonPixelInsetY = finalScoreWindowRect.y + pauseButtonScreenSize * 0.5f;

        QuitButtonPixelInset = new Rect(QuitButtonPixelInsetX, QuitButtonPixelInsetY,
            pauseButtonScreenSize,
            pauseButtonScreenSize);

        //RestartButtonPixelInset
        float RestartButtonPixelInsetX = finalScoreWindowRect.x + finalScoreWindowRect.width * 3/6 - pauseButtonScreenSize / 2;
        float RestartButtonPixelInsetY = finalScoreWindowRect.y + pauseButtonScreenSize * 0.5f;

        // Restart is centred in the window: at width 750 and x 375 its left edge is 375 + 375 - 50
        // = 700.
        RestartButtonPixelInset = new Rect(RestartButtonPixelInsetX, RestartButtonPixelInsetY,
            pauseButtonScreenSize,
            pauseButtonScreenSize);

        //NextButtonPixelInset
        float NextButtonPixelInsetX = finalScoreWindowRect.x + finalScoreWindowRect.width * 5 / 6 - pauseButtonScreenSize;
        float NextButtonPixelInsetY = finalScoreWindowRect.y + pauseButtonScreenSize*0.5f;

        // Next ends at five sixths of the window: 375 + 625 - 100 = 900, so its right edge sits at
        // 1000.
        NextButtonPixelInset = new Rect(NextButtonPixelInsetX, NextButtonPixelInsetY,
            pauseButtonScreenSize,
            pauseButtonScreenSize);





        

        #region Bonus stars

        //inside window
        float winBonusPixelInset_StartPoint4Y = 
            NextButtonPixelInsetY +
            winStarWidth*1.5f;
        // Reward rows start 1.5 star widths above the buttons and climb by 1.2 star widths each:
        // bonus, then time, then all stars, then win. With a star width of 81 the bonus row sits
        // at 248 + 121.5 = 369.5.
        winGuiForBonusTexture4.pixelInset = new Rect(finalScoreWindowRect.x + winStarWidth, winBonusPixelInset_StartPoint4Y,
            winStarWidth * 1.2f, winStarWidth*1.2f);
        // Each row's label starts 1.8 star widths right of its icon and a quarter star width
        // higher.
        starForSpecEnemyGUITextpixelOffset = new Vector2(winGuiForBonusTexture4.pixelInset.x + winStarWidth * 1.8f, winBonusPixelInset_StartPoint4Y + winStarWidth * 0.25f);

        //outside window
        winStarGUIPixelInset_EndPoint4 = new Rect(finalScoreWindowRect.x + finalScoreWindowRect.width - winStarWidth * 2, winBonusPixelInset_StartPoint4Y,
            winStarWidth, winStarWidth);
        #endregion

        #region Time stars
        // Time row: 369.5 + 97.2 = 466.7 in the example.
        float winBonusPixelInset_StartPoint3Y =
            winBonusPixelInset_StartPoint4Y +
            winStarWidth*1.2f;
        // Each row's icon is 1.2 star widths square and indented one star width from the window's
        // left edge; its reward star ends two star widths in from the right edge.
        winGuiForTimeTexture2.pixelInset = new Rect(finalScoreWindowRect.x + winStarWidth,
            winBonusPixelInset_StartPoint3Y,
            winStarWidth * 1.2f, winStarWidth * 1.2f);
        starForTimeGUITextpixelOffset = new Vector2(winGuiForTimeTexture2.pixelInset.x + winStarWidth * 1.8f, winBonusPixelInset_StartPoint3Y + winStarWidth * 0.25f);

        //outside window
        winStarGUIPixelInset_EndPoint3 = new Rect(finalScoreWindowRect.x + finalScoreWindowRect.width - winStarWidth * 2, winBonusPixelInset_StartPoint3Y,
            winStarWidth, winStarWidth);
        #endregion

        #region Collect all stars
        float winBonusPixelInset_StartPoint2Y =
            winBonusPixelInset_StartPoint3Y +
            winStarWidth*1.2f;
        // All-stars row: 563.9 in the example.
        winGuiForStarsTexture1.pixelInset = new Rect(finalScoreWindowRect.x + winStarWidth, winBonusPixelInset_StartPoint2Y,
            winStarWidth*1.2f, winStarWidth * 1.2f);
        starForStarsGUITextpixelOffset = new Vector2(winGuiForStarsTexture1.pixelInset.x + winStarWidth*1.8f, winBonusPixelInset_StartPoint2Y + winStarWidth * 0.25f);

        //outside window
        winStarGUIPixelInset_EndPoint2 = new Rect(finalScoreWindowRect.x + finalScoreWindowRect.width - winStarWidth*2, winBonusPixelInset_StartPoint2Y,
            winStarWidth, winStarWidth);
        #endregion

        #region Winning stars
        float winBonusPixelInset_StartPoint1Y =
            winBonusPixelInset_StartPoint2Y +
            winStarWidth*1.2f;
        // Win row, topmost: 661.1 in the example.
        winGuiForWinTexture3.pixelInset = new Rect(finalScoreWindowRect.x + winStarWidth, winBonusPixelInset_StartPoint1Y,
            winStarWidth * 1.2f, winStarWidth*1.2f);
        starForWinGUITextpixelOffset = new Vector2(winGuiForWinTexture3.pixelInset.x + winStarWidth * 1.8f, winBonusPixelInset_StartPoint1Y + winStarWidth * 0.25f);

        //outside window
        winStarGUIPixelInset_EndPoint1 = new Rect(finalScoreWindowRect.x + finalScoreWindowRect.width - winStarWidth * 2, winBonusPixelInset_StartPoint1Y,
            winStarWidth, winStarWidth);
        #endregion
    }

    /// <summary>
    /// Order matters: pause bookkeeping runs before the timer, so a frame that ends a pause already
    /// sees the shifted startTime.
    /// </summary>
    void Update()
    {
        #region IfGamePaused
        // Records only the first frame of a pause; later paused frames leave the stamp alone.
        if (isPause && startPauseTime == 0f)
        {
            startPauseTime = Time.time;
        }

        // Pause ended: push startTime forward by the paused span so CurrentGameTime resumes where
        // it stopped. E.g. started at 10, paused 30 to 40, at 50 the time shows 30, not 40. A pause
        // before the start leaves startTime unset, so the first input starts the timer.
        if (!isPause && startPauseTime != 0f)
        {
            if (startTime != 0f)
                startTime += (Time.time - startPauseTime);
            startPauseTime = 0f;
        }
        #endregion

        #region Timer and bonus Star
        // isStarting is set outside this class; until then the timer stays at zero.
        if (isStarting)
        {
            // Lazily set on the first started frame; 0 means unset.
            if (startTime == 0f)
            {
                startTime = Time.time;
            }
            // The shown time freezes while paused and stays fixed after a win or death, so the
            // time-star check reads the final value.
            if (!isPause && !isWin && !isDie)
                currentGameTime = Time.time - startTime;
        }
        #endregion
    
        

        #region MainCharacterEffects
        // The death effect follows the player every frame, so it plays where the player was when
        // hidden.
        playerDieAnimation.transform.position = player.position;

        // Play runs once because the player is deactivated right after; later frames find it
        // inactive.
        if (isDie)
        {
            // Played once, while the player is still shown; it is hidden just below.
            if (player.gameObject.activeSelf)
                playerDieAnimation.Play();
            playerDieAnimation.loop = false;
            player.gameObject.SetActive(false);
        }

        if (isWin)
        {
            // Recounted from zero each frame, so its value on the first win frame is the one saved
            // below.
            int finalStarsCounter = 0;
            if (player.gameObject.activeSelf)
                playerWinAnimation.Play();
            playerWinAnimation.loop = false;
            player.gameObject.SetActive(false);

            #region Stars addition

            finalStarsCounter++; // за победу получает +1 звезду
            winStarGUITexture1.enabled = true;
            // SmoothStep with t = deltaTime * 5 covers a small share of the remaining gap each
            // frame: at 60 fps t is about 0.083 and the star moves about 2 percent closer, so it
            // eases toward the end point and speeds up with a lower frame rate.
            winStarGUITexture1.pixelInset = new Rect(
                Mathf.SmoothStep(winStarGUITexture1.pixelInset.x, winStarGUIPixelInset_EndPoint1.x, Time.deltaTime * 5f),
                Mathf.SmoothStep(winStarGUITexture1.pixelInset.y, winStarGUIPixelInset_EndPoint1.y, Time.deltaTime * 5f),
                winStarWidth, winStarWidth);

            // Needs exactly all stars; MainCharacterCollider raises numberOfStars by one per star
            // picked up.
            if (numberOfStars == AllStars) // если собрал все звезды, то получает +1 звезду
            {
                finalStarsCounter++;
                winStarGUITexture2.enabled = true;
                winStarGUITexture2.pixelInset = new Rect(
                    Mathf.SmoothStep(winStarGUITexture2.pixelInset.x, winStarGUIPixelInset_EndPoint2.x, Time.deltaTime * 5f),
                    Mathf.SmoothStep(winStarGUITexture2.pixelInset.y, winStarGUIPixelInset_EndPoint2.y, Time.deltaTime * 5f),
                    winStarWidth, winStarWidth);
            }

            // Reads the instance field, not the static copy; the bound is inclusive, so a final
            // time of exactly 60 with a limit of 60 still earns the star.
            if (currentGameTime <= timeToGetBonusStar) //успел за таймаут, то получает звезду за тайм
            {
                finalStarsCounter++;
                winStarGUITexture3.enabled = true;
                winStarGUITexture3.pixelInset = new Rect(
                    Mathf.SmoothStep(winStarGUITexture3.pixelInset.x, winStarGUIPixelInset_EndPoint3.x, Time.deltaTime * 5f),
                    Mathf.SmoothStep(winStarGUITexture3.pixelInset.y, winStarGUIPixelInset_EndPoint3.y, Time.deltaTime * 5f),
                    winStarWidth, winStarWidth);
            }

            if (bonusSmileyCaught) //поймал бонусного улыбака, то получает звезду за бонус
            {
                finalStarsCounter++;
                winStarGUITexture4.enabled = true;
                winStarGUITexture4.pixelInset = new Rect(
                    Mathf.SmoothStep(winStarGUITexture4.pixelInset.x, winStarGUIPixelInset_EndPoint4.x, Time.deltaTime * 5f),
                    Mathf.SmoothStep(winStarGUITexture4.pixelInset.y, winStarGUIPixelInset_EndPoint4.y, Time.deltaTime * 5f),
                    winStarWidth, winStarWidth);
            }

            // The saved count is 1 to 4: one for winning plus one for each bonus condition met.
            if (!isDataSave)
            {
                isDataSave = true;

                // Key format is "Level" + number + "Stars", e.g. "Level3Stars", the same one
                // GetAllLevelsStars reads.
                if (!PlayerPrefs.HasKey("Level" + curLevel + "Stars"))
                {
                    PlayerPrefs.SetInt("Level" + curLevel + "Stars", finalStarsCounter);
                }
                else if (PlayerPrefs.HasKey("Level" + curLevel + "Stars"))
                {
                    // Keeps the best result: a stored 3 is not replaced by a new 2.
                    if (PlayerPrefs.GetInt("Level" + curLevel + "Stars") < finalStarsCounter)
                        PlayerPrefs.SetInt("Level" + curLevel + "Stars", finalStarsCounter);
                }
            }

            #endregion
        }

        #endregion 


        // isReadyToExit is only reset in this class; once it is set during a win, the main menu
        // loads.
        if (isReadyToExit && isWin)
        {
            Application.LoadLevel("MainMenu");
        }



        // Runs every frame, in play, pause and after the game ends alike, so the result-window
        // buttons respond.
        MenuOperations();
    }

    /// <summary>
    /// Adds up the saved star counts of levels 1 to N, where N is the length of the first dimension
    /// of MenuLogic.StarsToUnlockLevels; levels with no saved key count as 0. E.g. level 1 saved 3,
    /// level 2 unsaved, level 3 saved 2 gives 5.
    /// </summary>
    private int GetAllLevelsStars()
    {
        int allLevelsStarsCount = 0;
        for (int i = 0; i < MenuLogic.StarsToUnlockLevels.GetLength(0); i++)
            {
                if (PlayerPrefs.HasKey("Level" + (i + 1) + "Stars"))
                {
                    int stars = PlayerPrefs.GetInt("Level" + (i + 1) + "Stars");
                    allLevelsStarsCount = allLevelsStarsCount + stars;
                }
            }
        return allLevelsStarsCount;
    }

    /// <summary>
    /// Reapplies the precomputed layout on every call, then shows one window state with priority
    /// win, death, pause menu, none.
    /// </summary>
    void OnGUI()
    {
        //PauseButton положение
        PauseButton.pixelInset = PauseButtonpixelInset;


        //gameTimeText положение
        gameTimeText.pixelOffset = textTimeToEndpixelOffset;
        gameTimeText.fontSize = textTimeToEndfontSize;

        //starGUITexture положение
        starGUITexture.pixelInset = starGUITexturepixelInset;
        keyGUITexture.pixelInset = keyGUITexturepixelInset;

        starGUIText.pixelOffset = starGUITextpixelOffset;
        keyGUIText.pixelOffset = keyGUITextpixelOffset;

        //bonusGUITexture положение
        bonusGUITexture.pixelInset = bonusGUITexturepixelInset;

        // Бонусный улыбак мигает пока он есть на карте. После пойманного - отображается.
        if (bonusSmileyCaught)
        {
            // Priority: once caught, the icon stays on; once lost, it stays off; otherwise it only
            // blinks after the smiley has been generated.
            bonusGUITexture.enabled = true;
        }
        else if (bonusSmileyLost)
        {
            bonusGUITexture.enabled = false;
        }
        else if (bonusSmileyGenerated && Time.time >= lastSmileyWarningChange + bonusSmileyWarningInterval)
        {
            // Toggles at most once per interval: with the interval at 1 s, a change at 10.0 blocks
            // the next until Time.time reaches 11.0.
            bonusGUITexture.enabled = !bonusGUITexture.enabled;
            lastSmileyWarningChange = Time.time;
        }

        //шрифт key
        keyGUIText.fontSize = keyGUITextFontSize;

        //шрифт stars
        starGUIText.fontSize = starGUITextFontSize;

        // Shows the inspector totals, which Start copied into AllKeys and AllStars, so both agree
        // during play.
        keyGUIText.text = numberOfKeys + "/" + allKeys;

        starGUIText.text = numberOfStars + "/" + allStars;

        // Both values are truncated: 59.9 seconds of 60 shows "59/60".
        gameTimeText.text=((int) currentGameTime).ToString() + "/" + ((int)timeToGetBonusStar).ToString();

        if (isWin)
        {
            resultWindow.enabled = true;

            resultWindow.pixelInset = finalScoreWindowRect;

            QuitButton.enabled = true;
            RestartButton.enabled = true;
            MenuPauseButton.enabled = false;

            // Next appears only if the stars saved across all levels reach the entry at curLevel -
            // 1 of MenuLogic.StarsToUnlockLevels, or if MenuLogic.UnlockAllLevels is set; the win
            // has already been saved by Update on its first frame, so it counts here.
            if ((GetAllLevelsStars() >= MenuLogic.StarsToUnlockLevels[curLevel - 1]) || MenuLogic.UnlockAllLevels)
            {
                NextButton.enabled = true;
            }

            // The four row icons are always shown on a win; only the reward stars flying into them
            // depend on the conditions.
            winGuiForStarsTexture1.enabled = true;
            winGuiForTimeTexture2.enabled = true;
            winGuiForWinTexture3.enabled = true;
            winGuiForBonusTexture4.enabled = true;

            QuitButton.pixelInset = QuitButtonPixelInset;
            RestartButton.pixelInset = RestartButtonPixelInset;
            NextButton.pixelInset = NextButtonPixelInset;

            resultTextWin.enabled = true;
            resultTextWin.pixelOffset = resultTextPixelOffset;
            resultTextWin.fontSize = resultTextSizeWin;

            // Row labels reuse the HUD counter font size.
            starForStarsGUIText.enabled = true;
            starForStarsGUIText.pixelOffset = starForStarsGUITextpixelOffset;
            starForStarsGUIText.fontSize = keyGUITextFontSize;

            starForTimeGUIText.enabled = true;
            starForTimeGUIText.pixelOffset = starForTimeGUITextpixelOffset;
            starForTimeGUIText.fontSize = keyGUITextFontSize;

            starForWinGUIText.enabled = true;
            starForWinGUIText.pixelOffset = starForWinGUITextpixelOffset;
            starForWinGUIText.fontSize = keyGUITextFontSize;

            starForSpecEnemyGUIText.enabled = true;
            starForSpecEnemyGUIText.pixelOffset = starForSpecEnemyGUITextpixelOffset;
            starForSpecEnemyGUIText.fontSize = keyGUITextFontSize;

        }
        else if (isDie)
        {

            // Same window and buttons as a win, but with the lose text and no reward rows.
            resultWindow.enabled = true;

            resultWindow.pixelInset = finalScoreWindowRect;

            QuitButton.enabled = true;
            RestartButton.enabled = true;
            MenuPauseButton.enabled = false;

            if ((GetAllLevelsStars() >= MenuLogic.StarsToUnlockLevels[curLevel - 1]) || MenuLogic.UnlockAllLevels)
            {
                NextButton.enabled = true;
            }

            QuitButton.pixelInset = QuitButtonPixelInset;
            RestartButton.pixelInset = RestartButtonPixelInset;
            NextButton.pixelInset = NextButtonPixelInset;

            resultTextLose.enabled = true;
            resultTextLose.pixelOffset = resultTextPixelOffset;
            resultTextLose.fontSize = resultTextSizeLose;
        }
        else if (isPauseMenu)
        {

            // Opened and closed by the pause button; Next is hidden and MenuPauseButton takes its
            // slot.
            resultWindow.enabled = true;

            resultWindow.pixelInset = finalScoreWindowRect;

            QuitButton.enabled = true;
            RestartButton.enabled = true;
            NextButton.enabled = false;
            MenuPauseButton.enabled = true;

            QuitButton.pixelInset = QuitButtonPixelInset;
            RestartButton.pixelInset = RestartButtonPixelInset;
            NextButton.pixelInset = NextButtonPixelInset;
            // MenuPauseButton shares Next's rectangle, which works because Next is disabled in
            // this branch.
            MenuPauseButton.pixelInset = NextButtonPixelInset;

            resultTextPauseMenu.enabled = true;
            resultTextPauseMenu.pixelOffset = resultTextPixelOffset;
            resultTextPauseMenu.fontSize = resultTextSizePauseMenu;

            pauseText.enabled = false;


        }
        else
        {
            // Hides the window and its buttons; the reward rows and win/lose texts are not touched
            // here because they are only enabled in the end states.
            resultWindow.enabled = false;
            QuitButton.enabled = false;
            RestartButton.enabled = false;
            NextButton.enabled = false;
            MenuPauseButton.enabled = false;
            resultTextPauseMenu.enabled = false;

            pauseText.enabled = false;
        }
    }

    /// <summary>
    /// HitTest alone is not enough for most buttons: each check also needs the button enabled,
    /// which OnGUI sets, so hidden buttons ignore presses at their position.
    /// </summary>
    private void MenuOperations()
    {
        // Escape quits the application outright rather than returning to the main menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
        // Touch input takes over when any touch exists, and only the first touch is checked;
        // otherwise the left mouse button is read.
        if (Input.touches.Length > 0)
        {

            // The pause button sets isPause true and toggles the menu, so a second press closes
            // the menu but leaves isPause set in this method.
            if (Input.touches[0].phase == TouchPhase.Began && PauseButton.HitTest(Input.touches[0].position))
            {
                isPause = true;
                isPauseMenu = !isPauseMenu; //если игра продолжилась кнопкой, то isPauseMenu = false. Click again
            }
            if (Input.touches[0].phase == TouchPhase.Began && QuitButton.enabled && QuitButton.HitTest(Input.touches[0].position))
            {
                Application.LoadLevel("MainMenu"); // выходим из игры - возвращаемся в главное меню
            }
            if (Input.touches[0].phase == TouchPhase.Began && RestartButton.enabled && RestartButton.HitTest(Input.touches[0].position)) //готовим сцену к новой игре
            {
                Application.LoadLevel("GameLevel" + curLevel);
            }
            if (Input.touches[0].phase == TouchPhase.Began && NextButton.enabled && NextButton.HitTest(Input.touches[0].position)) // Переходим на следующий уровень
            {
               
                // Loads the scene named for the next level number, e.g. "GameLevel4" from level 3.
                Application.LoadLevel("GameLevel" + (curLevel + 1));
            }
            // Closes the pause menu only while it is open; isPause is left as it is.
            if (Input.touches[0].phase == TouchPhase.Began && MenuPauseButton.enabled && MenuPauseButton.HitTest(Input.touches[0].position) && isPauseMenu) //Меняем состояние видимости кнопки (приходится так делать, т.к. по другому GUI не отображается
            {
                isPauseMenu = false;
            }
        }
        else
        {
          
            // Mouse branch mirrors the touch branch button for button, using GetMouseButtonDown so
            // one click acts once.
            if (Input.GetMouseButtonDown(0) && PauseButton.HitTest(Input.mousePosition))
            {
                isPause = true;
                isPauseMenu = !isPauseMenu; //если игра продолжилась кнопкой, то isPauseMenu = false. Click again
            }
            if (Input.GetMouseButtonDown(0) && QuitButton.enabled && QuitButton.HitTest(Input.mousePosition))
            {
                Application.LoadLevel("MainMenu"); // выходим из игры - возвращаемся в главное меню
            }
            if (Input.GetMouseButtonDown(0) && RestartButton.enabled && RestartButton.HitTest(Input.mousePosition)) //готовим сцену к новой игре
            {
                Application.LoadLevel("GameLevel" + curLevel);
            }
            if (Input.GetMouseButtonDown(0) && NextButton.enabled && NextButton.HitTest(Input.mousePosition)) // Переходим на следующий уровень
            {
                Application.LoadLevel("GameLevel" + (curLevel + 1));
            }
            if (Input.GetMouseButtonDown(0) && MenuPauseButton.enabled && MenuPauseButton.HitTest(Input.mousePosition) && isPauseMenu) //Меняем состояние видимости кнопки (приходится так делать, т.к. по другому GUI не отображается
            {
                isPauseMenu = false;
            }
        }

    }

}
