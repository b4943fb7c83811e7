/*
 * Fills the help screen from the running PuzzleGameManager with the full puzzle picture, the piece
 * count and the time to beat as minutes and seconds. Each frame it reapplies the inspector
 * position and scale to the picture.
 */
using UnityEngine;
using UnityEngine.UI;
using StrokeCat;

namespace Puzzle
{
    //ヘルプ画面。....取ったスクショを置くだけだから,ゲームマネージャーで差し替えでいい
    public class HelpMenu : MonoBehaviour
    {
                
        private PuzzleGameManager gameManager;

        private GameObject completePicture;//完成画像
        public Vector2 picturePos;
        public Vector2 pictureSize;

        // Use this for initialization
        void Start()
        {
            gameManager = FindObjectOfType<PuzzleGameManager>();
            completePicture = transform.FindChild("CompletePicture").gameObject;
            
            Sprite sprite = gameManager.GetUseSprite();
            Rect rect = new Rect(0.0f, 0.0f, sprite.texture.width, sprite.texture.height);
            Vector2 pivot = new Vector2(0.5f, 0.5f);

            // A new sprite spanning the whole texture, with a centered pivot.
            completePicture.GetComponent<SpriteRenderer>().sprite = Sprite.Create(sprite.texture, rect, pivot);

            Text pieceNum = transform.FindChild("PieceNum").gameObject.GetComponent<Text>();
            pieceNum.text = gameManager.GetPanelNum() + "ピース";

            //クリア条件の文をセット
            Text conditionForCompletion = transform.FindChild("ConditionForCompletion").gameObject.GetComponent<Text>();

            // The goal time is truncated to whole seconds before it is split, so 95.7 becomes 95,
            // giving 1 minute and 35 seconds.
            int sec = (int)gameManager.GetTimer().goalTime % 60;
            int min = (int)gameManager.GetTimer().goalTime / 60;

            conditionForCompletion.text = min + ":"; 
            // Seconds below 10 get a leading zero, so 65 seconds shows as 1:05.
            if (sec < 10)
            {
                conditionForCompletion.text += "0" + sec;
            }
            else
            {
                conditionForCompletion.text += sec;
            }
            
            conditionForCompletion.text += "以内にクリア!";

        }

        // Update is called once per frame
        void Update()
        {
            completePicture.transform.localPosition = picturePos;
            completePicture.transform.localScale = pictureSize;
        }

    }
}
