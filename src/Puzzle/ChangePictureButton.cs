/*
 * Button handlers for the ranking screen. They switch to the next or previous picture through the
 * scene's RankingSceneManager, which is found in Start, and play the press sound after each
 * switch.
 */
using UnityEngine;
using StrokeCat;

namespace Puzzle
{
    public class ChangePictureButton : MonoBehaviour
    {
        private RankingSceneManager rankingSceneManager;
        public AudioClip seWhenPushButton;

        // Use this for initialization
        void Start()
        {
            rankingSceneManager = FindObjectOfType<RankingSceneManager>();
        }

        public void Next()
        {
            rankingSceneManager.NextSprite();
            AudioManager.GetInstance().Play(seWhenPushButton, false);
        }

        public void Back()
        {
            rankingSceneManager.BackSprite();
            AudioManager.GetInstance().Play(seWhenPushButton, false);
        }
    }
}
