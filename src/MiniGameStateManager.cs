/*
 * Holds minigame states by name and tracks the current and previous state. ChangeState enters a
 * registered state and calls its Start, and Update forwards to the current state.
 */
using System.Collections.Generic;

/// <summary>
/// ミニゲームの状態を管理するクラス
/// </summary>
public class MiniGameStateManager
{
	private MiniGameStateBase prevState;
	private MiniGameStateBase nowState;
	
	private Dictionary<string, MiniGameStateBase> miniGameStateList;
	
	public MiniGameStateManager()
	{
		miniGameStateList = new Dictionary<string, MiniGameStateBase>();
	}
	/// <summary>
	/// nowStateName needs at least one ChangeState first, and prevStateName needs at least two.
	/// </summary>
	public string nowStateName{ get { return nowState.GetName();} }
	public string prevStateName{get{ return prevState.GetName(); } }

	public void Start()
	{
		nowState.Start();
	}
	
	public void Update()
	{
		nowState.Update();
	}
	
	public void RegisterMiniGameState(string stateName, MiniGameStateBase state)
	{
		// Dictionary.Add throws on a repeated name, so each state name can be registered only
		// once.
		miniGameStateList.Add(stateName, state);
	}
	
	public void ChangeState(string nextStateName)
	{
		prevState = nowState;
		// A name that was never registered throws KeyNotFoundException.
		nowState = miniGameStateList[nextStateName];
		nowState.Start();
	}
}
