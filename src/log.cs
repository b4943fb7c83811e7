/*
 * Debug overlay that each frame points its Canvas at the object named "Main Camera" and writes
 * memory use in kilobytes plus two FPS readings to textComp. With FLAG set, Start keeps the
 * overlay across scene loads.
 */
using UnityEngine;

public class log : MonoBehaviour
{
	public bool	FLAG;

	public UnityEngine.UI.Text textComp;

	//FPS計算用に使用する時間
	private float m_SlicedTimer = 0.0f;

	//FPS文字列
	private string m_StrSlicedFPS = "0.000";

	//不規則に示されるFPS文字列
	private string m_StrFPS = "0.000";

	// Use this for initialization
	void Start ()
	{
		if(FLAG)
		{
			DontDestroyOnLoad(this.gameObject);
		}

		//初期化
		m_SlicedTimer = 0.5f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The camera is looked up by name every frame, so the overlay follows whichever object
		// carries that name in the current scene.
		GameObject cameraObject = GameObject.Find("Main Camera");
		gameObject.GetComponent<Canvas> ().worldCamera = cameraObject.GetComponent<Camera>();

		//ユーザ使用メモリ量(byte)
		uint monoUsedSize = UnityEngine.Profiler.GetMonoUsedSize();
		
		//ヒープメモリ量(byte)
		uint monoHeapSize = UnityEngine.Profiler.GetMonoHeapSize();
		
		//全体で使われているメモリ量
		uint all = UnityEngine.Profiler.GetTotalAllocatedMemory();
		
		//このゲームのメモリ量
		uint total = UnityEngine.Profiler.GetTotalReservedMemory();
		
		// Kilobytes use integer division by 1024, so 1,535 bytes shows as 1; the percentages use
		// the raw byte counts.
		string status = (string.Format("mono:{0}/{1} kb({2:f1}%)\ntotal:{3}/{4} kb({5:f1}%)\n", 
		         monoUsedSize/1024, monoHeapSize/1024, 100.0 * monoUsedSize / monoHeapSize, 
		         all/1024, total/1024, 100.0 * all /total));
		
		// Instant FPS comes from this frame's delta: a 0.016 s frame gives 62.500.
		m_StrFPS = (1.0f / Time.deltaTime).ToString("0.000");
		
		//こちらの時間が更新されるたびにm_StrSlicedFPSも更新させる（ここを設定しないと文字列の動きが激しすぎて読み取れない。
		m_SlicedTimer -= Time.deltaTime;
		// The timer counts down by each frame's delta. Once it drops below zero it resets to 0.5
		// and copies the current reading, so the sliced value changes about twice a second.
		if(m_SlicedTimer < 0.0f)
		{
			m_SlicedTimer = 0.5f;
			m_StrSlicedFPS = m_StrFPS;
		}
		
		//文字列生成 
		string strFPS = string.Format( "{0} FPS ({1})\n", m_StrFPS, m_StrSlicedFPS );
		
		//出力
		textComp.text = status+strFPS;
	}
}
