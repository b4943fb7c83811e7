/*
 * Holds one cat's normal, glad and angry sprites and its sound clip, together with an isUsed flag.
 */
using UnityEngine;

namespace StrokeCat
{
    //ネコについててたぶんネコの表情フレームアニメーション
	public class NekoSpriteData : MonoBehaviour
	{
        public bool isUsed;
		public Sprite normalSprite;
		public Sprite gladSprite;
		public Sprite angrySprite;
		public AudioClip se;
	}
}
