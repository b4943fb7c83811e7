/*
 * Drives the ranking screen. It keeps the index of the picture being shown and pushes that picture
 * to every RankingText and to the ShowSprite in the scene, stepping through RankingManager's
 * pictures with wraparound. The RankingManager instance must already exist when Awake runs.
 */
using UnityEngine;
using Puzzle;
using StrokeCat;

namespace Puzzle
{ 
    //シーン内にあるChangePictureButtonから画像の切り替えがさせる
    public class RankingSceneManager : MonoBehaviour
    {
        private RankingManager rankingManager;

        //rankingTextsのSetText関数で表示する画像を切り替える
        private RankingText[] rankingTexts;
        
        //SpriteRenderで描画する画像を切り替える
        private ShowSprite showSprite;
        
        //現在表示してる画像
        private int nowSpriteIndex;

        //次のシーン名
        public string nextSceneName;
        // Use this for initialization
        void Awake()
        {
            rankingManager = RankingManager.GetInstance();

            rankingTexts = FindObjectsOfType<RankingText>();

            Sprite sprite = rankingManager.GetClearSprite();

            showSprite = FindObjectOfType<ShowSprite>();

            //リザルトからシーンに来ていて、クリアし終わった画像(今回作ったやつ)が存在するなら表示しマす
            if (GameManager.Instance.BeforeSceneName == "PuzzleGameResult"
                && sprite != null)
            {
                // After the result screen, the view opens on the cleared picture and its index, so
                // Next and Back continue from there.
                nowSpriteIndex = rankingManager.GetClearSpriteIndex();
                SetShowSprite(sprite);
            }
            else
            {
                // Otherwise the picture at the current index is shown, which is index 0 by
                // default.
                SetShowSprite(rankingManager.GetSprite(nowSpriteIndex));
            }
        }

        public void NextSprite()
        {
            // Wraps around: with 4 pictures, index 3 goes to 0.
            nowSpriteIndex = nowSpriteIndex + 1 >= rankingManager.GetSpriteNum() ? 0 : nowSpriteIndex + 1;
            
            SetShowSprite(rankingManager.GetSprite(nowSpriteIndex));
        }

        public void BackSprite()
        {
            // With 4 pictures, index 0 goes back to 3.
            nowSpriteIndex = nowSpriteIndex - 1 >= 0 ? nowSpriteIndex - 1 : rankingManager.GetSpriteNum() - 1;

            SetShowSprite(rankingManager.GetSprite(nowSpriteIndex));
        }


        private void SetShowSprite(Sprite sprite)
        {
            foreach (RankingText rankingText in rankingTexts)
            {
                rankingText.SetSprite(sprite);
            }
            showSprite.SetSprite(sprite);
        }

    }
}
