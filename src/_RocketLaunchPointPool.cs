/*
 * Empty _SimplePool subclass that _GamePool registers for Type.RocketLaunchPoint.
 */
using UnityEngine;

public class _RocketLaunchPointPool : _SimplePool { }
