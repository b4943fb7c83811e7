using UnityEngine;

public class OptionButton : MonoBehaviour {
	public OptionMain.OPTION_MODE mode;
	public OptionMain main;

    public void ButtonPush()
    {
        // Plays clip "005" from the "se" asset bundle before switching modes.
        AudioManager.Instance.Play(AssetManager.instance.GetAssetFromBundle("se", "005") as AudioClip, false);
        // Passes this button's own mode field to main.
        main.ChengeMode(mode);
    }
}
