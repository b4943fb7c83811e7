/*
 * Healing item. It adds to the heart count when spawned during the "Main" state, drifts along its
 * up axis while swaying sideways, and destroys itself after maxAppearTime seconds.
 */
using UnityEngine;

namespace StrokeCat
{
    //回復アイテム
	public class Heart : MonoBehaviour 
	{
		private StrokeCatGameManager gameManager;

		private Rigidbody2D body;
		private float time;

		public float speed;						//移動速度（静止、お辞儀の時の移動速度）
		public float swingWidth;				//左右に動く時のスピード(静止、お辞儀の時の移動速度）
		public float maxAppearTime;				//消えるまでの時間

		void Start () 
		{
			// 初期化
			body = GetComponent<Rigidbody2D>();
			gameManager = FindObjectOfType<StrokeCatGameManager>();
			time = 0;

			// メインのとき発生させたらHP増やす処理
			if(gameManager.nowStateName == "Main")
			{
				gameManager.IncreaseHeart();
			}
		}

		void Update () 
		{
    		time += Time.deltaTime;

			// 時限で削除
			if(time >= maxAppearTime)
			{
				Destroy(this.gameObject);
				return;
			}

			// 移動
			body.velocity = transform.up * speed;
			// The sideways step follows sin(π·time), so its sign flips each second: positive
			// during the first second and negative during the next.
			transform.position += transform.right.normalized * swingWidth * Mathf.Sin(Mathf.PI*time);
		}
	}
}
