/*
 * Relays the child collider's trigger contacts to the parent Neko: entering a collider that
 * carries a HideTrigger reports the cat as hidden, and leaving one reports it as shown. Neko
 * itself ignores triggers other than its own.
 */
using UnityEngine;

namespace StrokeCat
{
	public class NekoHideCollider : MonoBehaviour
	{
		private Neko neko;

		void Start()
		{
			neko = transform.parent.GetComponent<Neko>();
		}
		//このスクリプトが入っているNeko子オブジェクトのColliderが触れているときに
		///隠れるようのトリガー(やっかいだなぁ)
		void OnTriggerEnter2D(Collider2D other)
		{
			HideTrigger trigger = other.GetComponent<HideTrigger>();

			if (trigger == null)
			{
				return;
			}

			neko.TouchHideTrigger(trigger);
		}

		//このスクリプトが入っているNeko子オブジェクトのColliderが隠れるようのトリガーからExitするときの
		void OnTriggerExit2D(Collider2D other)
		{
			var trigger = other.GetComponent<HideTrigger>();
			if (trigger == null)
			{
				return;
			}
			neko.ExitHideTrigger(trigger);
		}
	}
}
