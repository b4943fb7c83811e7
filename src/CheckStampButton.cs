/*
 * Plays a sound and opens the assigned StampCheck window when pushed, and does nothing if none is
 * assigned.
 */
using UnityEngine;

public class CheckStampButton : MonoBehaviour {

	public StampCheck checkwin;
	
    public void ButtonPush()
    {
		if(checkwin != null)
		{
            AudioManager.Instance.Play("005", false);
			checkwin.Open();
		}
    }
}
