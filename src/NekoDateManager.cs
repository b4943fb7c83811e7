/*
 * Loads the cat list from a CSV text asset in an asset bundle, one row per cat below a header,
 * into an array of NekoDate records. It then overlays each cat's saved progress from PlayerPrefs
 * keys built as "Neko" + ID + a suffix. SetUp must run once before any accessor, and it reads
 * PlayerDateManager's first tutorial flag, so that manager should be set up first. Most accessors
 * take a cat ID and find its array slot by linear search. They then return a field, fetch a sprite
 * or animator from AssetManager by stored bundle and asset names, or set a field and write it to
 * PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ネコのデータを管理するクラス。
/// シングルトンクラス
/// </summary>
public class NekoDateManager : MonoBehaviour {

    //インスタンス宣言
    public static NekoDateManager Instance;

    //プロパティ
    public GameObject nekoDateObj;
    /// <summary>
    /// Row count taken from the CSV in SetUp; any value held before then is overwritten, and the
    /// per-cat loops run to this count.
    /// </summary>
    public int nekoNum;

    //ネコのパラメータが書かれたテキストファイルの読み込み用変数
    public string dateText;

    //ネコのクラスの種類
    public enum NEKOCLASS
    {
        /// <summary>
        /// NONE is the enum default, and GetNoReleaseNekoIDArray also accepts it as "any class";
        /// rows whose class column is neither M nor S get no class assigned in SetAllNekoDate.
        /// </summary>
        NONE = 0,
        MAIN,
        SUB
    }

    //ネコのデータ
    private NekoDate[] nekoDate;

    /// <summary>
    /// False from Awake until the end of SetUp, so other code can poll it to know the cat data is
    /// usable.
    /// </summary>
    public bool FinSetUp
    {
        get;
        protected set;
    }

    /// <summary>
    /// Keeps a single live instance: a later copy destroys its own GameObject and returns before
    /// touching Instance, while the first one survives scene loads.
    /// </summary>
    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);

        FinSetUp = false;
    }

    /// <summary>
    /// データの読み込み&初期化
    /// </summary>
    public void SetUp()
    {
        string[] str=LoadDateFile();
        // Each array element is one CSV line; element 0 is the header and the last element is not
        // read. For example, five elements give nekoNum 3, and rows 1 to 3 are parsed.
        nekoNum = str.Length - 2;

        // The array must exist before SetAllNekoDate fills it. InitDate must come after the load
        // so that its resets overwrite the saved values rather than being overwritten by them.
        CreateNekoDate();
        SetAllNekoDate(str);

        //チュートリアル最初だけ初期化
        if (!PlayerDateManager.Instance.TutorialFlag1)
        {
            // The resets happen only in memory; nothing is written to PlayerPrefs here, so the
            // saved values stay until a setter overwrites them.
            InitDate();
        }

        FinSetUp = true;
    }

    /// <summary>
    /// テキストファイルのロード
    /// </summary>
    /// <returns></returns>
    private string[] LoadDateFile()
    {
        // Fetches the asset named NekoDateParameter from the datetext bundle; if it is missing or
        // not a TextAsset, the cast gives null and reading .text throws.
        TextAsset csvFile = AssetManager.instance.GetAssetFromBundle("datetext", "NekoDateParameter") as TextAsset;
        string csvFileStr = csvFile.text;
        // Lines are split only on CRLF pairs; a file with bare LF line endings would come through
        // as a single element.
        string[] str = csvFileStr.Split(new string[] { "\r\n" }, System.StringSplitOptions.None);

        return str;
    }

    /// <summary>
    /// データの初期化
    /// --------------------------
    /// 以下が対象
    /// ・仕様状態
    /// ・解放状態
    /// ・押されたスタンプの数
    /// ・仲間ポイント
    /// ・セットアップした時間
    /// </summary>
    private void InitDate()
    {
        // Clears use, release, stamp count and friend points for every cat and stamps SetUpTime
        // with the current time; FriendTime keeps its loaded value.
        for (int i = 0; i < nekoNum; ++i)
        {
            NekoDate _nekoDate = nekoDate[i];

            _nekoDate.IsUseFlag = false;
            _nekoDate.IsReleaseFlag = false;

            _nekoDate.GetStampNum = 0;
            _nekoDate.FriendPoint = 0;

            // Round-tripping through the default string form drops sub-second precision, so the
            // stored time has whole seconds.
            _nekoDate.SetUpTime = DateTime.Parse(DateTime.Now.ToString());
        }
    }

    /// <summary>
    /// ネコの数だけデータの作成
    /// </summary>
    private void CreateNekoDate()
    {
        // One empty record per CSV row, so the array length equals nekoNum; the later loops over
        // nekoDate.Length rely on this.
        nekoDate = new NekoDate[nekoNum];

        for (int i = 0; i < nekoNum; ++i)
        {
            nekoDate[i] = new NekoDate();
        }
    }

    /// <summary>
    /// ネコのデータを読み込む
    /// </summary>
    /// <param name="strDate"></param>
    private void SetAllNekoDate(string[] strDate)
    {
        // Saved state is keyed by cat ID rather than row position, so reordering rows keeps each
        // cat's progress. For example, ID 12 uses Neko12U, Neko12F, Neko12S, Neko12T, Neko12FT and
        // Neko12R. Missing keys give false, zero or the current time.
        for (int i = 0; i < nekoNum; ++i)
        {
            NekoDate _nekoDate = nekoDate[i];

            // Row i+1 skips the header. Columns by index: 0 ID, 1 name, 2 class letter, 3
            // animator, 4 to 8 sprite names, 9 MeoName, 10 OmotyaNum, 11 sprite bundle, 12
            // animation bundle. A row with fewer than 13 fields throws, as does a non-numeric ID
            // or OmotyaNum.
            string[] _str = strDate[i+1].Split(","[0]);

            _nekoDate.ID = int.Parse(_str[0]);
            _nekoDate.NekoName = _str[1];

            // Only an exact "M" or "S" sets a class; any other value leaves Class as the new
            // record already held it.
            if (_str[2] == "M")
                { _nekoDate.Class = NEKOCLASS.MAIN; }
            else if(_str[2] == "S")
                { _nekoDate.Class = NEKOCLASS.SUB; }

            _nekoDate.AnimatorName = _str[3];
            _nekoDate.DefaultSpriteName = _str[4];
            _nekoDate.SelectSpriteName = _str[5];
            _nekoDate.CheckSpriteName = _str[6];
            _nekoDate.ExplainPhotoSpriteName = _str[7];
            _nekoDate.ExplainStrSpriteName = _str[8];

            _nekoDate.MeoName = _str[9];

            _nekoDate.OmotyaNum = int.Parse(_str[10]);

            _nekoDate.AssetBundleName = _str[11];
            _nekoDate.AnimationAssetBundleName = _str[12];

            //仕様状態
            if (PlayerPrefs.GetInt("Neko" + _nekoDate.ID + "U", 0) == 0)
            { _nekoDate.IsUseFlag = false; }
            else
            { _nekoDate.IsUseFlag = true; }

            //仲間ポイント(float)
            _nekoDate.FriendPoint = PlayerPrefs.GetFloat("Neko" + _nekoDate.ID + "F", 0);

            //スタンプ数
            _nekoDate.GetStampNum = PlayerPrefs.GetInt("Neko" + _nekoDate.ID + "S", 0);

            //セットアップした時間
            string setUpTimeStr = PlayerPrefs.GetString("Neko" + _nekoDate.ID + "T", DateTime.Now.ToString());
            // The text is parsed in the current culture; it was written either by
            // DateTime.ToString or by SetSetupTime's explicit format, and a missing key falls back
            // to now.
            _nekoDate.SetUpTime = DateTime.Parse(setUpTimeStr);

            //仲間ポイントが増えた時間
            string friendTimeStr = PlayerPrefs.GetString("Neko" + _nekoDate.ID + "FT", DateTime.Now.ToString());
            _nekoDate.FriendTime = DateTime.Parse(friendTimeStr);

            //解放状態
            if (PlayerPrefs.GetInt("Neko" + _nekoDate.ID + "R", 0) == 0)
            { _nekoDate.IsReleaseFlag = false; }
            else
            { _nekoDate.IsReleaseFlag = true; }
        }
    }

    /// <summary>
    /// ネコの全数を取得
    /// </summary>
    /// <returns></returns>
    public int GetAllNekoNum()
    {
        return nekoNum;
    }

    /// <summary>
    /// ネコのIDを取得
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public int GetNekoID(int index)
    {
        // Takes an array position from 0 to nekoNum-1, not an ID, unlike the ID-based accessors
        // that follow.
        NekoDate _nekoDate = nekoDate[index];

        return _nekoDate.ID;
    }

    /// <summary>
    /// ネコの名前を取得
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public string GetNekoName(int ID)
    {
        // As in every ID-based accessor below, an unknown ID maps to index -1, and the array
        // access then throws IndexOutOfRangeException.
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        return _nekoDate.NekoName;
    }

    //------------------------------------

    /// <summary>
    /// ネコを仕様状態にするか
    /// </summary>
    /// <param name="ID"></param>
    /// <param name="flag"></param>
    public void SetIsUsing(int ID, bool flag)
    {
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        _nekoDate.IsUseFlag = flag;

        // Stored as 1 or 0 under Neko<ID>U and flushed to disk immediately.
        if (flag)
        {
            PlayerPrefs.SetInt("Neko" + _nekoDate.ID + "U", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Neko" + _nekoDate.ID + "U", 0);
        }

        PlayerPrefs.Save();
    }

    /// <summary>
    /// ネコが仕様状態は
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public bool GetIsUsing(int ID)
    {
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        return _nekoDate.IsUseFlag;
    }

    //------------------------------------

    /// <summary>
    /// ネコのデフォルトスプライトを取得
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public Sprite GetDefaultSprite(int ID)
    {
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        // Sprite getters load from the bundle named in column 11, using the matching name column;
        // GetAnimator instead uses the animation bundle from column 12.
        return AssetManager.instance.GetSpriteFromBundle(_nekoDate.AssetBundleName, _nekoDate.DefaultSpriteName);
    }

    /// <summary>
    /// ネコの選択解除スプライトを取得
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public Sprite GetSelectOffSprite(int ID)
    {
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        return AssetManager.instance.GetSpriteFromBundle(_nekoDate.AssetBundleName, _nekoDate.SelectSpriteName);
    }

    /// <summary>
    /// ネコの選択スプライトを取得
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public Sprite GetCheckSprite(int ID)
    {
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        return AssetManager.instance.GetSpriteFromBundle(_nekoDate.AssetBundleName, _nekoDate.CheckSpriteName);
    }

    /// <summary>
    /// ネコの動くアニメーションのコントローラーを読み込む
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public RuntimeAnimatorController GetAnimator(int ID)
    {
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        // The cast yields null if the asset found is not a RuntimeAnimatorController.
        return AssetManager.instance.GetAssetFromBundle(_nekoDate.AnimationAssetBundleName, _nekoDate.AnimatorName) as RuntimeAnimatorController;
    }

    /// <summary>
    /// ネコの説明スプライトを取得
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public Sprite GetExplainPhoto(int ID)
    {
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        return AssetManager.instance.GetSpriteFromBundle(_nekoDate.AssetBundleName, _nekoDate.ExplainPhotoSpriteName);
    }

    /// <summary>
    /// ネコの説明スプライトを取得
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public Sprite GetExplainSprite(int ID)
    {
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        return AssetManager.instance.GetSpriteFromBundle(_nekoDate.AssetBundleName, _nekoDate.ExplainStrSpriteName);
    }

    //------------------------------------

    /// <summary>
    /// ネコの仲間ポイントを返す
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public float GetFriendlyPoint(int ID)
    {
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        return _nekoDate.FriendPoint;
    }

    /// <summary>
    /// ネコの仲間ポイントを設定する
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public void SetFriendlyPoint(int ID, float _point)
    {
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        _nekoDate.FriendPoint = _point;

        // Written to PlayerPrefs, but unlike the other setters this one does not call
        // PlayerPrefs.Save; the value reaches disk on the next Save from any caller.
        PlayerPrefs.SetFloat("Neko" + _nekoDate.ID + "F", _nekoDate.FriendPoint);
    }

    //------------------------------------

    /// <summary>
    /// ネコの押されたスタンプ数を返す
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public int GetStampNum(int ID)
    {
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        return _nekoDate.GetStampNum;
    }

    /// <summary>
    /// ネコの押されたスタンプ数を設定する
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public void SetStampNum(int ID, int _num)
    {
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        _nekoDate.GetStampNum = _num;

        PlayerPrefs.SetInt("Neko" + _nekoDate.ID + "S", _nekoDate.GetStampNum);
        PlayerPrefs.Save();
    }

    //------------------------------------

    /// <summary>
    /// ネコのデータ初期化時間を返す
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public DateTime GetSetupTime(int ID)
    {
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        return _nekoDate.SetUpTime;
    }

    /// <summary>
    /// ネコのデータ初期化時間を用意する
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public void SetSetupTime(int ID, DateTime _time)
    {
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        _nekoDate.SetUpTime = _time;

        // Stored with an explicit format pattern, and DateTime.Parse in SetAllNekoDate reads it
        // back on the next SetUp.
        PlayerPrefs.SetString("Neko" + _nekoDate.ID + "T", _time.ToString("yyy/MM/dd HH:mm:ss"));
        PlayerPrefs.Save();
    }

    //------------------------------------

    /// <summary>
    /// ネコの仲間ポイントが増えた時間を返す
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public DateTime GetFriendTime(int ID)
    {
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        return _nekoDate.FriendTime;
    }

    /// <summary>
    /// ネコの仲間ポイントが増えた時間を用意する
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public void SetFriendTime(int ID, DateTime _time)
    {
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        _nekoDate.FriendTime = _time;

        PlayerPrefs.SetString("Neko" + _nekoDate.ID + "FT", _time.ToString("yyy/MM/dd HH:mm:ss"));
        PlayerPrefs.Save();
    }

    //------------------------------------

    /// <summary>
    /// ネコのが解放フラグをかえす
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public bool GetIsReleaseFlag(int ID)
    {
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        return _nekoDate.IsReleaseFlag;
    }

    /// <summary>
    /// ネコのが解放フラグを設定する
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public void SetIsReleaseFlag(int ID, bool _flag)
    {
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        _nekoDate.IsReleaseFlag = _flag;

        if (_flag)
        {
            PlayerPrefs.SetInt("Neko" + _nekoDate.ID + "R", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Neko" + _nekoDate.ID + "R", 0);
        }

        PlayerPrefs.Save();
    }
    //------------------------------------

    /// <summary>
    /// 鳴き声を返す
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public string MioName(int ID)
    {
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        return _nekoDate.MeoName;
    }

    /// <summary>
    /// クラスを返す
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public NEKOCLASS GetNekoClass(int ID)
    {
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        return _nekoDate.Class;
    }

    /// <summary>
    /// おもちゃを咥えた時の数を返す
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public int GetNekoOmotyaNum(int ID)
    {
        NekoDate _nekoDate = nekoDate[GetArrayIndexForID(ID)];

        return _nekoDate.OmotyaNum;
    }

    /// <summary>
    /// IDをデータの配列番号に変換する(検索方法)
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    private int GetArrayIndexForID(int ID)
    {
        // Linear search over all records. It returns the first slot whose ID matches, so duplicate
        // IDs resolve to the earliest row, and it returns -1 when none match.
        int result = -1;

        for (int i = 0; i < nekoDate.Length; ++i)
        {
            if (nekoDate[i].ID == ID)
            {
                result = i;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// ネコのIDを配列で返す
    /// </summary>
    /// <returns></returns>
    public int[] GetNekoIDArray()
    {
        // The IDs follow CSV row order.
        int[] _idArray = new int[nekoDate.Length];

        for (int i = 0; i < nekoDate.Length; ++i)
        {
            _idArray[i] = GetNekoID(i);
        }

        return _idArray;
    }

    /// <summary>
    /// 未解放ネコのIDを配列で返す
    /// </summary>
    /// <returns></returns>
    public int[] GetNoReleaseNekoIDArray(NEKOCLASS nekoClass)
    {
        List<int> _idArray = new List<int>();

        for (int i = 0; i < nekoNum; ++i)
        {
            int _id = GetNekoID(i);

            if (!GetIsReleaseFlag(_id))
            {
                // NONE collects every unreleased cat; MAIN or SUB keeps only unreleased cats of
                // that class. Example: with unreleased cats 3 (MAIN) and 5 (SUB), the filter SUB
                // gives [5] and NONE gives [3, 5].
                if (nekoClass == NEKOCLASS.NONE)
                {
                    _idArray.Add(_id);
                }
                else
                {
                    if (nekoClass == NEKOCLASS.MAIN)
                    {
                        if (GetNekoClass(_id) == NEKOCLASS.MAIN)
                        {
                            _idArray.Add(_id);
                        }
                    }
                    else if(nekoClass == NEKOCLASS.SUB)
                    {
                        if (GetNekoClass(_id) == NEKOCLASS.SUB)
                        {
                            _idArray.Add(_id);
                        }
                    }
                }
            }
        }

        // An empty result is returned as null rather than an empty array, so callers must check
        // for null before using the length.
        if (_idArray.Count == 0)
        {
            return null;
        }

        int[] _retIDArray = new int[_idArray.Count];

        for (int i = 0; i < _idArray.Count; ++i)
        {
            _retIDArray[i] = _idArray[i];
        }

        return _retIDArray;
    }
}
