/*
 * Describes one present, configured in the inspector and read by ItemPresenter through read-only
 * properties. The defaults are NoCategory, NoLimit and NoPlatform, so an entry left unset is
 * refused at the category check. presentName also serves as the save key marking the present as
 * received, so each present needs its own name. An empty user ID list offers the present to
 * everyone. The year, month and day limits apply only when the condition isn't NoLimit, and each
 * must be positive then.
 */
using UnityEngine;

//プレゼントをする方法
public class PresentData : MonoBehaviour
{
	//プレゼントをもらえる、条件
	public enum PresentCondition
	{
		FirstApplicationStartUpIsInTime,      //最初に、ゲームを起動した日
		LatestApplicationStartUpIsInTime,     //最後に、ゲームを起動した日
		NoLimit,                              //期限なし
	}

	//プレゼントのカテゴリ
	public enum PresentItemCategory
	{
		Donyatsubou,
		NoCategory,
	}
	//対象プラットフォーム
	public enum TargetPlatform
	{
		Android,
		iPhone,
		AllPlatform,
		NoPlatform,
	}

	//インスペクタで設定
	//プレゼントが、貰える期限
	[SerializeField]
	private int _limitYear;
	[SerializeField]
	private int _limitMonth;
	[SerializeField]
	private int _limitDay;

	//プレゼントのカテゴリ
	[SerializeField]
	private PresentItemCategory _category = PresentItemCategory.NoCategory;
	//どういう扱いをした日、からの期限か
	[SerializeField]
	private PresentCondition _condition = PresentCondition.NoLimit;
	//対象プラットフォーム
	[SerializeField]
	private TargetPlatform _platform = TargetPlatform.NoPlatform;

	//プレゼントの数
	[SerializeField]
	private int _presentNum;

	//プレゼントの名前
	[SerializeField]
	private string _presentName = string.Empty;

	//プレゼント対象のユーザーID
	[SerializeField]
	private uint[] _presentUserIDList;


	public int limitYear { get { return _limitYear; } }
	public int limitMonth { get { return _limitMonth; } }
	public int limitDay { get { return _limitDay; } }
	public PresentItemCategory category { get { return _category; } }
	public PresentCondition condition { get { return _condition; } }
	public TargetPlatform platform { get { return _platform; } }
	public int presentNum { get { return _presentNum; } }
	public string presentName { get { return _presentName; } }
	public uint[] presentUserIDList { get { return _presentUserIDList; } }
}
