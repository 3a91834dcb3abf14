/*
 * Empty _SimplePool subclass that _GamePool registers for Type.MissileIndicator.
 */
using UnityEngine;

public class _IndicatorPool : _SimplePool { }
