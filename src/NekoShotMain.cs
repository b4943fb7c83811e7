/*
 * Opens and closes the cat photo screen. Open shows the touched cat with the same toy, pose and
 * position and raises the frame. Close lowers the frame if it is showing, hides the screen and
 * returns to the room's default canvas.
 */
using UnityEngine;

/// <summary>
/// ねこの写真撮影画面
/// </summary>
public class NekoShotMain : MonoBehaviour
{
    public GameObject nekoShotCanvas;   // 撮影画面
    public NekoShot nekoShot;           // 撮影枠
    public Animator nekoAnimator;       // 撮影するねこ

    /// <summary>
    /// 撮影画面を開く
    /// </summary>
    public void Open(int nekoID, int toyID, int poseID, Vector3 position)
    {
        nekoShotCanvas.SetActive(true);

        //タッチしたねこを同じポーズで表示する
        nekoAnimator.runtimeAnimatorController = NekoDateManager.Instance.GetAnimator(nekoID);
        nekoAnimator.SetInteger("Toy", toyID);
        nekoAnimator.SetInteger("Pose", poseID);
        nekoAnimator.transform.position = position;

        nekoShot.StandUp();
    }

    /// <summary>
    /// 撮影画面を閉じて部屋に戻る
    /// </summary>
    public void Close()
    {
        // Dawn is called only when the frame is showing.
        if (nekoShot.gameObject.activeSelf)
        {
            nekoShot.Dawn();
        }
        nekoShotCanvas.SetActive(false);
        MainSceneCanvesManager.Instance.OpenCanvas(MainSceneCanvesManager.MAINSCENECANVAS_TYPE.DEFAULT);
        gameObject.SetActive(false);
    }
}
