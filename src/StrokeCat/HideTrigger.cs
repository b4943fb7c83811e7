/*
 * Has no members, so attaching it adds no behaviour of its own.
 */
using UnityEngine;

namespace StrokeCat
{
	public class HideTrigger : MonoBehaviour 
	{
	
	}
}
