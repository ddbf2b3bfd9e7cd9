/*
 * Declares the value sets for a weapon's status and its type.
 */
using UnityEngine;

public enum WeaponStatus { none, idle, fire, reload }
public enum WeaponType { projective, missile }
