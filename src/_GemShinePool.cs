/*
 * Empty _SimplePool subclass that _GamePool registers for Type.GemShine.
 */
using UnityEngine;

public class _GemShinePool : _SimplePool { }
