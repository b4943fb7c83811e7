/*
 * Loads every asset bundle named in the bundle list on the title screen, one after another, while
 * advancing the LoadGage. Once the audio bundle loads, the AudioManager is created and the main
 * BGM starts. After all bundles load, the Init scene loads unless debug mode is on. A timeout on a
 * bundle in the loop stops the sequence without changing scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Title : MonoBehaviour {

    private string[] assetBundleName;
    public  LoadGage loadgage;
    private float addamount;
    private bool errorFlag;
    /// <summary>
    /// This counts seconds spent waiting on the current bundle and is reset after each bundle in
    /// the loop, so TIMEOUT applies to each bundle separately.
    /// </summary>
    private float timer;
    private bool startFlag;

    public float TIMEOUT = 180f;

	// Use this for initialization
	IEnumerator Start () {
        // Bundle loading has to wait until the AssetManager has its manifest.
        while (!AssetManager.instance.loadManifestFlag) {
            yield return null;
        }
        yield return StartCoroutine(LoadCoroutine("assetbundlelist"));
        LoadAssetBundleList();

        // Each list entry, including an empty one, adds an equal share to the gauge. Example: four
        // entries add 0.25 each.
        addamount = 1f / assetBundleName.Length;
        for (int i = 0; i < assetBundleName.Length; i++) {
            // An empty entry, such as one left by a trailing CRLF, loads nothing but still counts
            // toward the gauge.
            if(assetBundleName[i] != string.Empty)
            {
                yield return StartCoroutine(LoadCoroutine(assetBundleName[i]));
            }

            // On a timeout the gauge stops where it is and no scene is loaded.
            if (errorFlag) {
                yield break;
            } else {
                timer = 0f;
                loadgage.fillAmount += addamount;
            }
            if (assetBundleName[i] == "audio") {
                //BGMをならしてAudioManagerを読み込んでおく
                GameObject audioManagerPrefab = (GameObject)AssetManager.instance.GetAssetFromBundle("audio", "AudioManager");
                Instantiate(audioManagerPrefab);
                AudioManager.Instance.NormalPlay("main", true);
            }
        }

        // If no DebugMode instance exists, or its flag is off, the game moves on to the Init
        // scene.
        if (!DebugMode.Instance || !DebugMode.Instance.DebugFlag) {
            GameManager.Instance.LoadLevel("init", "Init", 0.3f);
        }
    }

    private IEnumerator LoadCoroutine(string bundleName) {
        AssetManager.instance.LoadBundle(bundleName);
        // This polls once per frame and adds each frame's time to the shared timer until the
        // bundle reports as loaded.
        while (!AssetManager.instance.IsBundleLoaded(bundleName)) {
            Debug.Log("Bundle " + bundleName + " Loading");
            timer += Time.deltaTime;
            Debug.Log("時間 : "+timer);
            if (timer > TIMEOUT) {
                timer = 0f;
                errorFlag = true;
                ErrorManager.Instance.CreateLog((int)ErrorLog.ERRORLOG_TYPE.TIMEOUT);
                Debug.Log("タイムアウト");
                yield break;
            }
            yield return null;
        }
        Debug.Log(bundleName + " Load Complete");
    }

    //AssetBundleの名前のリストを読み込む
    private void LoadAssetBundleList() {
        TextAsset textAsset = (TextAsset)AssetManager.instance.GetAssetFromBundle("assetbundlelist", "AsstbundleList");
        string textLines = textAsset.text;
        // The split uses CRLF only, so a list saved with bare LF line endings would become a
        // single name.
        assetBundleName = textLines.Split(new string[] { "\r\n" }, System.StringSplitOptions.None);
    }
}
