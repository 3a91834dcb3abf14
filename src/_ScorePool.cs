/*
 * Empty _SimplePool subclass that _GamePool registers for Type.Score.
 */
using UnityEngine;

public class _ScorePool : _SimplePool {
}
