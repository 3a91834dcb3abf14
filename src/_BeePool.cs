/*
 * Adds nothing to _SimplePool, so its own type lets GetComponent single out this pool.
 */
using UnityEngine;

public class _BeePool : _SimplePool { }
