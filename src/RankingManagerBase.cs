/*
 * Base for ranking managers. rankNum is fixed at 3 for every subclass, and subclasses override
 * UpdateRanking and set isNewScore.
 */
using UnityEngine;

public class RankingManagerBase : MonoBehaviour 
{
	public static int rankNum{ get{ return 3;} }
	public bool isNewScore{ get; protected set;}

	public virtual void UpdateRanking(ResultDataBase resultData, bool isContinue)
	{
	}
}
