/*
 * Empty _SimplePool subclass that _GamePool registers for Type.Missile.
 */
using UnityEngine;

public class _MissilePool : _SimplePool { }
