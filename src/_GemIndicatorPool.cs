/*
 * Empty _SimplePool subclass that _GamePool registers for Type.GemIndicator.
 */
using UnityEngine;

public class _GemIndicatorPool : _SimplePool {
}
