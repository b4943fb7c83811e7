/*
 * Shows the first num stamp sprites, clamped to the array length, after Awake has hidden all of
 * them; a num of 0 or less shows none.
 */
using UnityEngine;

public class LoginBonusCheck : MonoBehaviour {

	public GameObject[] spriteObjs;



	void Awake () {
		for(int j = 0 ; j < spriteObjs.Length ; j++)
		{
			spriteObjs[j].SetActive(false);
		}
	}
	
	public  void SetSpriteObjs(int num)
	{
		if(num > spriteObjs.Length)
		{
			num = spriteObjs.Length;
		}

		for(int j = 0 ; j < num ; j++)
		{
			spriteObjs[j].SetActive(true);
		}
		
	}
}
