/*
 * Base for a minigame state. It keeps the name it was built with; the state manager calls Start on
 * entry and Update every frame.
 */
using UnityEngine;

public abstract class MiniGameStateBase 
{
	private string name;
	
	public MiniGameStateBase(string name)
	{
		this.name = name;
	}
	
	public virtual void Start(){}
	public virtual void Update(){}
	
	public string GetName()
	{
		return name;
	}
}
