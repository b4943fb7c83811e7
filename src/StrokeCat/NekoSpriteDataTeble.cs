/*
 * Collects the NekoSpriteData of each child in hierarchy order at Awake. GetTable returns that
 * same array, and a child without the component leaves a null entry.
 */
using UnityEngine;

namespace StrokeCat
{
    //NekoSpriteDataをまとめて持ってるやつ
	public class NekoSpriteDataTeble : MonoBehaviour
	{
		private NekoSpriteData[] table;

		void Awake()
		{
			table = new NekoSpriteData[transform.childCount];
			for (int i=0; i<transform.childCount; i++) 
			{
				table[i] = transform.GetChild(i).GetComponent<NekoSpriteData>();
			}
		}

		public NekoSpriteData[] GetTable()
		{
			return table;
		}
	}
}
