/*
 * Adds nothing to _SimplePool; the example fetches it by this type and gives it background
 * ornaments.
 */
using UnityEngine;

public class _ForeCloudPool : _SimplePool { }
