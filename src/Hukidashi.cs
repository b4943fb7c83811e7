/*
 * Destroys its own GameObject once limitTime seconds of frame deltas have added up since Awake;
 * with the default of 1.0 it lasts about one second.
 */
using UnityEngine;

public class Hukidashi : MonoBehaviour {

	float timer = 0.0f;
	public float limitTime = 1.0f;

	void Awake()
	{
		timer = 0.0f;
	}

	void Update () {
	
		if( timer >= limitTime)
		{
			GameObject.Destroy( this.gameObject );
		}
		else
		{
			timer += Time.deltaTime;
		}
	}


}
