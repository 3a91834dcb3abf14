/*
 * Empty _SimplePool subclass that _GamePool registers for Type.Gem.
 */
using UnityEngine;

public class _GemPool : _SimplePool {
}
