/*
 * Empty _SimplePool subclass that _GamePool registers for Type.RocketIndicator.
 */
using UnityEngine;

public class _RocketIndicatorPool : _SimplePool { }
