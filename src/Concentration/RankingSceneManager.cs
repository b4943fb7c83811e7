using UnityEngine;

namespace Concentration
{
	public class RankingSceneManager : MonoBehaviour
	{
		// Update is called once per frame
		void Update()
		{

		}
	}
}
