/*
 * Empty _SimplePool subclass that _GamePool registers for Type.Shadow.
 */
using UnityEngine;

public class _ShadowPool : _SimplePool {}
