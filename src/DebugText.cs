/*
 * Shows Mono and total memory use on this object's Text every frame, converting the byte counts to
 * whole megabytes.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugText : MonoBehaviour
{
	private Text UItext;

	private void Awake()
	{
		UItext = GetComponent<Text>();
	}

	private void Update()
	{
		//ユーザ使用メモリ量(byte)
		uint monoUsedSize =  UnityEngine.Profiler.GetMonoUsedSize();	
		//ヒープメモリ量(byte)
		uint monoHeapSize =  UnityEngine.Profiler.GetMonoHeapSize();
		
		//全体で使われているメモリ量
		uint all =  UnityEngine.Profiler.GetTotalAllocatedMemory();
		
		//このゲームのメモリ量
		uint total =  UnityEngine.Profiler.GetTotalReservedMemory();
		
		// Megabytes use integer division by 1048576 (1024 times 1024), so 5,242,879 bytes shows as
		// 4. The percentages use the raw bytes in double arithmetic, so 30 MB used of a 60 MB heap
		// gives 50.0%.
		string status = (string.Format("mono:{0}/{1} mb({2:f1}%)\ntotal:{3}/{4} mb({5:f1}%)\n",
		                               monoUsedSize / 1048576u, monoHeapSize / 1048576u, 100.0 * monoUsedSize / monoHeapSize, 
		                               all / 1048576u, total / 1048576u, 100.0 * all / total));
		UItext.text = status;
	}
}
