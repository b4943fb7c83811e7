/*
 * Fills the room's cat objects from the placement data in Awake, before their Start methods read
 * that data. For each of nekoObjectNum slots it either assigns the cat and its toy or hides the
 * slot. Outside the Main scene it removes the behaviour and animator components, so only the
 * sprite is left.
 */
using UnityEngine;


// ねこ関連の変数を初期化する
public class NekoObjectMaker : MonoBehaviour {

	public GameObject nekoObj;

	public Vector3[] nekoObjectPos; // ねこのオブジェクトの座標

	public GameObject[] nekoObject;	// ねこのオブジェクト

	public int nekoObjectNum = 6;	// ねこのオブジェクトの数


	// Use this for initialization
	void Awake () {
		// ねこマネージャー クラスから　nekosの情報をロードして使用する
		for ( int i = 0; i < nekoObjectNum; i++ ) {
			// 配置番号を見ないと、このねこが何かわからない
			int nekoID = PlaceDateManager.Instance.GetPlaceDateNekoID( i );
			// A cat ID of -1 marks an empty slot; nekoObject must hold at least nekoObjectNum
			// entries.
			if (  nekoID != -1 ) {
				NekoObject neko = nekoObject[i].GetComponent<NekoObject>();
				neko.SetNekoDate( nekoID );
			}
			else {
				nekoObject[i].SetActive( false );
			}

			int goodsID = PlaceDateManager.Instance.GetPlaceDateGoodsID( i );
			// This comes after SetNekoDate, which would otherwise reset the toy.
			if ( goodsID != -1 ) {
				NekoObject neko = nekoObject[i].GetComponent<NekoObject>();
				neko.SetItemDate( goodsID );
			}

			//　メインシーン以外の場合には、Animatorなど不要なコンポーネントを削除する
			if ( GameManager.Instance.NowSceneName != "Main" ) {
				Destroy(nekoObject [i].GetComponent<NekoObject> ());
				Destroy(nekoObject [i].GetComponent<NekoObjectFriendlyPoint> ());
				Destroy(nekoObject [i].GetComponent<NekoObjectAnimation> ());
				Destroy(nekoObject [i].GetComponent<NekoObjectStamp> ());
				Destroy(nekoObject [i].GetComponent<Animator> ());

			}

		}
	}

	/* Object の表示非表示を返す */
	public bool GetNekoObjectActive( int index ) {
		return nekoObject[index].activeSelf;
	}

	/* ナメクジボタンを押したときに、ねこの種類を分けるのに使用する */
	public int GetNekoObjectID( int index ) {
		return nekoObject[index].GetComponent<NekoObject>().NekoID;
	}

	public string GetNekoObjectNekoName( int index ) {
		return nekoObject[index].GetComponent<NekoObject>().NekoName;
	}
}
