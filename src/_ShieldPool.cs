/*
 * Empty _SimplePool subclass that _GamePool registers for Type.Shield.
 */
using UnityEngine;

public class _ShieldPool : _SimplePool { }
