/*
 * Declares value sets for slide state and direction, material kinds and AI action types.
 */
using UnityEngine;

public enum eSlideState { Closed, Closing, Opening, Open }
public enum eSlideDirection { Up, Down, Right, Left }
public enum MaterialType { basic, destructable, reactive, reactive_destructable }
public enum AI_ActionTypes { }
