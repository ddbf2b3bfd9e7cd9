/*
 * Serializable data-only record of one action's settings; Unity can serialize these public fields.
 */
using UnityEngine;

[System.Serializable]
public class AI_Action
{
	
	public string Caption;
	public AI_ActionTypes actionType;
	public int actionPriority;
	public float actionDuration;
	public AnimationClip animationClip;
	public bool loopAnimation;
	public float customValue;
}
