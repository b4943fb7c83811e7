/*
 * Pause state for any mini game. Entering it stops the timer, and each frame a Fire1 press is
 * hit-tested against 2D colliders at the mouse position.
 */
using UnityEngine;

public class StatePause : MiniGameStateBase {
	
	private MiniGameManagerBase gameManager;
	
	public StatePause(string name, MiniGameManagerBase gameManager) :
		base(name)
	{
		this.gameManager = gameManager;
	}
	
	public override void Start()
	{
		gameManager.timer.StopTimeCount();
	}
	
	public override void Update()
	{
		UpdateMouse();
	}
	
	private void UpdateMouse()
	{
		if(Input.GetButtonDown("Fire1"))
		{
			Vector2 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Collider2D hit = Physics2D.OverlapPoint(point);
			
			if(hit == null) {
				return;
			}
		}
	}
}
