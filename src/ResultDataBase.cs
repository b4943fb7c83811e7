/*
 * Base for result data objects. DestroyAllResultData destroys the GameObject of every active
 * instance of any subclass.
 */
using UnityEngine;

public class ResultDataBase : MonoBehaviour 
{
	/// <summary>
	/// リザルトデータを削除する
	/// </summary>
	public static void DestroyAllResultData()
	{
		ResultDataBase[] resultDataList = GameObject.FindObjectsOfType<ResultDataBase>();
		foreach(ResultDataBase resultData in resultDataList){
			GameObject.Destroy(resultData.gameObject);
		}
	}
}
