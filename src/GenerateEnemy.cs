using System;
using UnityEngine;

/// <summary>
/// Spawns enemies from this object's position at random intervals while play is running; at most
/// one bonus smiley per level when generateBonus is set.
/// </summary>
public class GenerateEnemy : MonoBehaviour
{
    // префаб для генерации мячиков
    public Transform enemyPrefab1;

    // префаб для генерации бонусного улыбака
    public Transform bonusPrefab1;
    // Генерируется бонусный улыбак

    /**
     * Interval for enemies generation in seconds.
     * A new enemy appears in the time interval range between min and max.
        */
    public float minGenerateInterval1 = 6f;
    public float maxGenerateInterval1 = 14f;
    public bool generateBonus =false;


    // new interval
    private float generateInterval1 = 4f;
    // output for timer
    private float lastGenerateTime1;
    // Generated in the time between this two values
    private float timeToGenerateBonus;

    void Start()
    {
        // генерим рано, чтобы было все здорово
        lastGenerateTime1 = Time.time;
        // Short first interval so the first enemy comes sooner than the usual 6 to 14 seconds.
        generateInterval1 = 4f;
    }

    void Update()
    {
        // Picked once, between 20% and 60% of the time limit, e.g. 12 to 36 s for 60 s; 0 marks it
        // as not yet chosen.
        if (timeToGenerateBonus == 0f) {
            timeToGenerateBonus = UnityEngine.Random.Range(
                GameLogic.TimeToGetBonusStar*0.2f,
                GameLogic.TimeToGetBonusStar*0.6f);
        }

        //если игра на паузе, завершена или не начата, то откладываем генерацию
        if (GameLogic.isDie || GameLogic.isPause || GameLogic.isWin || !GameLogic.isStarting)
        {
            // While halted, keeps the clock half an interval behind, so after resuming the next
            // spawn comes half an interval later.
            lastGenerateTime1 = Time.time - generateInterval1 / 2f;
            return;
        }
        if (Time.time >= lastGenerateTime1 + generateInterval1)
        {
            lastGenerateTime1 = Time.time;
            generateInterval1 = UnityEngine.Random.Range(minGenerateInterval1, maxGenerateInterval1);

            if (generateBonus) {
                // Если время для бонусного улыбака пришло, то генерирует его
                if (!GameLogic.bonusSmileyGenerated && GameLogic.CurrentGameTime >= timeToGenerateBonus) {
                    GenerateNewBonusEnemy();
                } else {
                    GenerateNewBadEnemy();
                }
            } else {
                GenerateNewBadEnemy();
            }
        }
    }

    /// <summary>
    /// Reuses a pooled enemy if one is queued; Dequeue throws on an empty queue, which falls
    /// through to a new instance.
    /// </summary>
    private void GenerateNewBadEnemy()
    {

        try
        {
            // Используем объект из пула
            Transform gm = GameLogic.freeEnemyBalls1.Dequeue();
            gm.transform.position = transform.position;
            gm.gameObject.SetActive(true);
        }
        catch
        {
            // создаем объект
            Instantiate(enemyPrefab1, transform.position, transform.rotation);
        }

        SoundsLogic.PlaySmilesAppearanceAudio();


    }

    private void GenerateNewBonusEnemy()
    {
        Instantiate(bonusPrefab1,
                transform.position,
                transform.rotation);

        GameLogic.bonusSmileyGenerated = true;
        SoundsLogic.PlaySmilesAppearanceAudio();

    }

}
