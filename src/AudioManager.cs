/*
 * Keeps one persistent registry of AudioSources alive across scene loads. Awake lets the first
 * instance claim the static Instance and destroys any later copy. It then indexes the AudioSource
 * on each child of the "BGM" and "SE" objects by its clip name. Callers play, stop or fade a sound
 * by passing a clip or a name, which is looked up in the combined map. The two all-volume setters
 * store their values in PlayerPrefs, and Awake reads them back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 音管理
/// シーン移行でも破棄されないシングルトン
/// </summary>
public class AudioManager : MonoBehaviour {
	
	/// <summary>
	/// Keyed by clip name. audioMapAll holds both groups, so a name shared by a BGM and an SE
	/// source makes the second Add in Awake throw.
	/// </summary>
	private Dictionary<string, AudioSource> audioMapBGM;
	private Dictionary<string, AudioSource> audioMapSE;
	private Dictionary<string, AudioSource> audioMapAll;

	public float BGMVolume = 1f;
	public float SEVolume = 1f;

	void Awake()
	{
		if(Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(this.gameObject);
			
			audioMapBGM = new Dictionary<string, AudioSource>();
			audioMapSE = new Dictionary<string, AudioSource>();
			audioMapAll = new Dictionary<string, AudioSource>();

			// 子オブジェクトの情報をマップに登録
			Transform actor = transform.FindChild("BGM");
			for(int i = 0; i < actor.childCount; i++)
			{
				AudioSource audio = actor.GetChild(i).GetComponent<AudioSource>();
				audioMapBGM.Add(audio.clip.name, audio);
				audioMapAll.Add(audio.clip.name, audio);
			}
			
			actor = transform.FindChild("SE");
			for(int i = 0; i < actor.childCount; i++)
			{
				AudioSource audio = actor.GetChild(i).GetComponent<AudioSource>();
				audioMapSE.Add(audio.clip.name, audio);
				audioMapAll.Add(audio.clip.name, audio);
			}

			// Each saved volume defaults to 1 when its key does not exist yet. The keys match
			// those written by SetAllBGMVolume and SetAllSEVolume.
			BGMVolume = PlayerPrefs.GetFloat("AllBGMVolume", 1f);
			SEVolume = PlayerPrefs.GetFloat("AllSEVolume", 1f);
		}
		else {
			Destroy(this.gameObject);
		}
	}
	
	public static AudioManager Instance {get; private set;}
	public static AudioManager GetInstance(){return Instance;}

	/// <summary>
	/// オーディオクリップを直接指定して再生
	/// </summary>
	/// <param name="clip">Clip.</param>
	/// <param name="isLoop">If set to <c>true</c> is loop.</param>
	public void Play(AudioClip clip, bool isLoop = false)
	{
		// The lookup uses only the clip's name, so a clip that no child source holds throws
		// KeyNotFoundException. The source's volume is set to SEVolume before the one-shot plays.
		AudioSource audio = audioMapAll[clip.name];
		audio.volume = SEVolume;
		audio.loop = isLoop;
		audio.PlayOneShot(clip, 1.0f);
	}

	public void Play(string name, bool isLoop = false)
	{
		AudioSource audio = audioMapAll[name];
		audio.volume = SEVolume;
		audio.loop = isLoop;
		audio.PlayOneShot(audio.clip, 1.0f);
	}

	/// <summary>
	/// Unlike Play, this restarts the source's own clip with Play() and applies BGMVolume.
	/// </summary>
	public void NormalPlay(AudioClip clip ,bool isLoop)
	{
		AudioSource audio = audioMapAll[clip.name];
		audio.volume = BGMVolume;
		audio.loop = isLoop;
		audio.Play();
	}

	public void NormalPlay(string name,bool isLoop)
	{
		AudioSource audio = audioMapAll[name];
		audio.volume = BGMVolume;
		audio.loop = isLoop;
		audio.Play();
	}

	public void Stop(AudioClip clip)
	{
		AudioSource audio = audioMapAll[clip.name];
		audio.Stop();
	}
	
	public void Stop(string name)
	{
		AudioSource audio = audioMapAll[name];
		audio.Stop();
	}

	public void Stop(AudioClip clip,float fadeTime)
	{
		AudioSource audio = audioMapAll[clip.name];
		StartCoroutine(FadeOutSound(audio,fadeTime));
	}

	/// <summary>
	/// Lerps from the volume at call time down to zero over fadeTime seconds, one step per frame,
	/// then stops the source. With startVolume 0.8 and fadeTime 2, one second in gives 0.4. The
	/// faded volume stays until the next play call sets it.
	/// </summary>
	IEnumerator FadeOutSound(AudioSource source,float fadeTime)
	{
		float time = 0f;
		float startVolume = source.volume;

		while(time <= fadeTime)
		{
			float volume = Mathf.Lerp(startVolume,0f,time/fadeTime);
			source.volume = volume;
			time += Time.deltaTime;

			yield return null;
		}

		source.Stop();
	}

	public void SetSEVolume(AudioClip clip,float volume)
	{
		AudioSource audio = audioMapSE[clip.name];
		audio.volume = volume;
	}

	public void SetAllSEVolume(float volume)
	{
		foreach(AudioSource audio in audioMapSE.Values)
		{
			audio.volume = volume;
		}

		SEVolume = volume;
		PlayerPrefs.SetFloat("AllSEVolume",volume);
	}

	public void SetBGMVolume(AudioClip clip,float volume)
	{
		AudioSource audio = audioMapBGM[clip.name];
		audio.volume = volume;
	}

	public void SetAllBGMVolume(float volume)
	{
		foreach(AudioSource audio in audioMapBGM.Values)
		{
			audio.volume = volume;
		}

		BGMVolume = volume;
		PlayerPrefs.SetFloat("AllBGMVolume",volume);
	}
}
