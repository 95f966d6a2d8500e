using UnityEngine;

/// <summary>
/// Player trigger handling: counts stars and keys, removes them, and sets the win flag at the door.
/// </summary>
public class MainCharacterCollider : MonoBehaviour
{
    // префаб для вспышек
    public Transform fireworkPrefab;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    // триггер на сбор звезд и ключей
    void OnTriggerEnter2D(Collider2D objectCollider)
    {
        if (objectCollider.gameObject.tag == "star") // если Тригер - звездочка
        {
            GameLogic.numberOfStars++; // то количество звезд в сумме +=1
            // создаем объект вспышки на месте исчезающей звезды, он останется и после удаления звезды
            Instantiate(fireworkPrefab, objectCollider.transform.position, Quaternion.identity);
            // уничтожаем объект звезды
            Destroy(objectCollider.gameObject);
            //play star sound
            SoundsLogic.PlayCatchStarAudio();
        }

        if (objectCollider.gameObject.tag == "key") // если Тригер - ключ
        {
            GameLogic.numberOfKeys++; // то количество ключей в сумме +=1
            //create smoke
            Instantiate(fireworkPrefab,
                    objectCollider.transform.position,
                    Quaternion.identity);
            Destroy(objectCollider.gameObject); // уничтожаем объект ключа
                                                // sound
            SoundsLogic.PlayCatchKeyAudio();
            // Plays the door sound only on the exact key that completes the set.
            if (GameLogic.numberOfKeys == GameLogic.AllKeys)
            {
                SoundsLogic.PlayDoorOpeningAudio();
            }
        }

        // Touching the door without every key does nothing, so the player can return later.
        if (objectCollider.gameObject.tag == "mainDoor" && GameLogic.numberOfKeys == GameLogic.AllKeys) // если Тригер - дверь и все ключи собраны
        {
            GameLogic.isWin = true;     //если все ключи собраны, то мы выиграли 
                                        //sound
            SoundsLogic.PlayWinAudio();
        }
    }
}
