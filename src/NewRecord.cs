/*
 * Shows a "new record" marker on a result screen only when that game's ranking manager reports a
 * new score. The scene name picks the Concentration, Puzzle or StrokeCat manager. Any other scene
 * hides the marker. While shown, the marker is kept at its start position plus offset.
 */
using UnityEngine;

//ランキングに乗った記録
public class NewRecord : MonoBehaviour
{
    Vector2 position;

    public Vector2 offset;

	// Use this for initialization
	void Awake ()
    {
        // Converting to Vector2 drops z, so Update places the marker at z = 0.
        position = transform.position;
        //もし対象外のシーンで使われていた場合は表示しない
        RankingManagerBase rankingManager = null;

		string sceneName = GameManager.Instance.NowSceneName;
		if (sceneName == "ConcentrationGameResult")
		{
			rankingManager = Concentration.RankingManager.GetInstance();
		}
		else if (sceneName == "PuzzleGameResult")
		{
			rankingManager = Puzzle.RankingManager.GetInstance();
		}
		else if (sceneName == "StrokeCatGameResult")
		{
			rankingManager = StrokeCat.RankingManager.GetInstance();
		}

		//新スコアじゃなかったら非表示にする
		if (rankingManager == null || !rankingManager.isNewScore)
		{
			gameObject.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update () {
        // offset is re-applied every frame, so editing it in the inspector at runtime moves the
        // marker at once.
        transform.position = position + offset;
        }
    }
