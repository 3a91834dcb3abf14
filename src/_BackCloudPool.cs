/*
 * Adds nothing to _SimplePool; the example fetches it by this type and gives it ground tiles.
 */
using UnityEngine;

public class _BackCloudPool : _SimplePool { }
