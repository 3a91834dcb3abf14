/*
 * Empty _SimplePool subclass that _GamePool registers for Type.Rocket.
 */
using UnityEngine;

public class _RocketPool : _SimplePool { }
