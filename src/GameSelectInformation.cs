/*
 * On wake, seeds Unity's random generator from the system tick count and shows one randomly chosen
 * sprite from informationSprite.
 */
using UnityEngine;

public class GameSelectInformation : MonoBehaviour {

    public Sprite[] informationSprite;
    // Use this for initialization
    void Awake () {
        Random.seed = System.Environment.TickCount;
        int ram = Random.Range(0, informationSprite.Length);

        gameObject.GetComponent<SpriteRenderer>().sprite = informationSprite[ram];
	}
}
