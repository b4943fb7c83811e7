/*
 * Hands out configured presents once per run. The first instance becomes a scene-persistent
 * singleton and locates the PresentDataTable; duplicates, or a run with no table, destroy
 * themselves. Update waits until ChargeItemManager exists with a non-negative donyatsubou count.
 * It then tries every PresentData once and destroys both the table and itself. A present is
 * granted only if it passes category, already-received, platform, user ID and deadline checks, and
 * its name is then saved as received.
 */
using UnityEngine;

//プレゼントをアイテムとして受け取らせる
public class ItemPresenter : MonoBehaviour
{
	private PresentDataTable presentDataTable;
	private static ItemPresenter instance;	//自分のインスタンス

	public static ItemPresenter Instance
	{
		get
		{
			return instance;
		}
	}

	private void Start()
	{
		//初インスタンス
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
			presentDataTable = FindObjectOfType<PresentDataTable>();

			//プレゼントがない場合
			if (presentDataTable == null)
			{
				Debug.Log("プレゼントはありません");
				// Disabling before Destroy stops Update from running in the same frame, before the
				// deferred destruction takes effect.
				enabled = false;
				Destroy(gameObject);
			}
		}
		else
		{
			enabled = false;
			Destroy(gameObject);
		}
	}

	//プレゼントをもらう
	//プレゼント可能かを確認し可能だったらプレゼントをあげる
	void Update()
	{
		// Not ready yet: this logs and retries on every frame until the item manager is usable.
		if (!IsOKToPresent())
		{
			Debug.Log("プレゼントの準備ができてません");
			return;
		}
		//プレゼントチェック

		//プレゼントがある場合
		if (presentDataTable.presentCount > 0)
		{
			//プレゼント
			PresentData[] presentData = presentDataTable.presentDataTable;
			foreach (PresentData data in presentData)
			{
				Present(data);
			}
		}


		//自分はもう終わったので破棄する
		Destroy(presentDataTable.gameObject);
		Destroy(gameObject);
	}

	//プレゼント可能かを返す
	private bool IsOKToPresent()
	{
		//チャージアイテムマネージャのインスタンスが出来てるか
		if (ChargeItemManager.GetInstance() == null)
		{
			return false;
		}

		//どにゃつぼう数が負ではないか
		if (ChargeItemManager.GetInstance().donyatsubouCount < 0)
		{
			return false;
		}

		return true;
	}

	//プレゼントをあげる
	private void Present(PresentData presentData)
	{
		//プレゼントした内容と比較して、判定させる
		//プレゼントを可能か
		if (!IsResceivable(presentData))
		{
			return;
		}

		switch (presentData.category)
		{
			case PresentData.PresentItemCategory.Donyatsubou:		//どにゃつぼう
				Debug.Log("どにゃつぼうを" + presentData.presentNum + "こプレゼントします");
				ChargeItemManager.GetInstance().AddDonyatsubouCount(presentData.presentNum);
				break;

			default:
				break;
		}

		//受け取ったプレゼントをセーブする
		SaveManager.Instance.SetInt(presentData.presentName, 1, false);
		PlayerPrefs.Save();
	}

	//プレゼントを受け取る条件を満たしているか
	private bool IsResceivable(PresentData presentData)
	{
		//格納カテゴリが格容易ではない
		if (presentData.category == PresentData.PresentItemCategory.NoCategory)
		{
			return false;
		}

		//受け取り済みだったら受け取らない
		if (IsPresentReceived(presentData))
		{
			return false;
		}
		//プラットフォームが一致しているか
		if (!IsPlatformMatch(presentData))
		{
			return false;
		}
		//ユーザーIDが一致しているか
		if (!IsUserIDMatch(presentData))
		{
			return false;
		}

		//期限確認
		if (!IsInTimeForPresent(presentData))
		{
			return false;
		}

		return true;
	}

	//プレゼントが受け取り済みかを確認する
	private bool IsPresentReceived(PresentData presentData)
	{
		// Uses -1 as the missing-key default, so any stored value other than -1 counts as
		// received.
		if (SaveManager.Instance.GetInt(presentData.presentName, -1, false) != -1)
		{
			Debug.Log("すでに" + presentData.presentName + "は受け取っています");
			return true;
		}

		return false;
	}

	//ユーザーIDが一致しているか
	private bool IsUserIDMatch(PresentData presentData)
	{
		//リストがなかったら
		if (presentData.presentUserIDList.Length == 0)
		{
			return true;
		}

		//自分のIDを一覧に渡して、中に自分のIDがあるかを確認する
		foreach (uint userID in presentData.presentUserIDList)
		{
			Debug.Log("このプレゼントは、ID : " + userID + "のユーザーが対象です");
			//検索して、IDが一致してたら
			if (UserIDManager.Instance.userID == userID)
			{
				Debug.Log("IDが一致しました");
				return true;
			}
		}
		Debug.Log("IDが一致しませんでした");
		return false;
	}

	//期限内か
	private bool IsInTimeForPresent(PresentData presentData)
	{
		System.DateTime presentTargetDate;
		presentTargetDate = new System.DateTime();
		switch (presentData.condition)
		{
			case PresentData.PresentCondition.FirstApplicationStartUpIsInTime:
				presentTargetDate = ApplicationStatus.Instance.FirstApplictionStartUpDate;
				Debug.Log("初回起動日は" + presentTargetDate.Year + "年" +
					presentTargetDate.Month + "月" + presentTargetDate.Day + "日です");
				break;
			case PresentData.PresentCondition.LatestApplicationStartUpIsInTime:
				presentTargetDate = ApplicationStatus.Instance.LatestApplictionStartUpDate;
				Debug.Log("今回の起動日は" + presentTargetDate.Year + "年" +
					presentTargetDate.Month + "月" + presentTargetDate.Day + "日です");
				break;
			// NoLimit returns before the limit fields are read, so its year, month and day may be
			// left at zero.
			case PresentData.PresentCondition.NoLimit:	//もらえる時間に制限がない場合
				//期限がないので
				return true;
			default:
				break;
		}
		Debug.Log("期限日は" + presentData.limitYear + "年" + 
			presentData.limitMonth + "月" + presentData.limitDay + "日です");
		//期限指定が正しくなかったら
		if (presentData.limitYear <= 0 || presentData.limitMonth <= 0 || presentData.limitDay <= 0)
		{
			Debug.Log("データが正しくありません");
			return false;
		}

		const string message = "期限が過ぎています";

		//年を確認
		if (presentTargetDate.Year > presentData.limitYear)
		{
			Debug.Log(message);
			return false;
		}
		//月を確認
		else if (presentTargetDate.Year == presentData.limitYear && presentTargetDate.Month > presentData.limitMonth)
		{
			Debug.Log(message);
			return false;
		}
		//日を確認
		else if (presentTargetDate.Year == presentData.limitYear && presentTargetDate.Month == presentData.limitMonth && presentTargetDate.Day > presentData.limitDay)
		{
			Debug.Log(message);
			return false;
		}
		Debug.Log("期限内です");
		return true;
	}

	//プラットフォームのチェック
	private bool IsPlatformMatch(PresentData presentData)
	{
		bool isMatch = false;
		string message = string.Empty;

		switch (presentData.platform)
		{
			case PresentData.TargetPlatform.Android:
				isMatch = (Application.platform == RuntimePlatform.Android);
				message = "このプレゼントはAndroidユーザー対象です : ";
				message = message + ((!isMatch) ? ("このプラットフォームは対象外です") : ("対象プラットフォームです"));
				break;

			case PresentData.TargetPlatform.iPhone:
				isMatch = (Application.platform == RuntimePlatform.IPhonePlayer);
				message = "このプレゼントはiPhoneユーザー対象です : ";
				message = message + ((!isMatch) ? ("このプラットフォームは対象外です") : ("対象プラットフォームです"));
				break;

			// Only the two named platforms are checked against Application.platform. Inside the
			// Unity editor, Android or iPhone presents therefore don't match.
			case PresentData.TargetPlatform.AllPlatform:
				isMatch = true;
				message = "このプレゼントは全てのプラットフォーム対象です";
				break;

			// NoPlatform and unknown values leave isMatch false, so the present is refused.
			case PresentData.TargetPlatform.NoPlatform:
				message = "対象のプラットフォームを設定してください";
				break;

			default:
				break;
		}

		Debug.Log(message);

		return isMatch;
	}
}
