/*
 * Singleton, kept across scene loads, that routes create and release requests by Type to one pool
 * component each. New takes an object from the matching pool and detaches it to the scene root.
 * Delete parks an active object under the _GamePool object and hands it back to its pool. Awake
 * fills the Type-to-pool map, so New and Delete work only after it has run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using SELDELOR;

/// <summary>
/// RequireComponent makes Unity add each pool component to this GameObject; the public fields below
/// must still reference them for Awake to register them.
/// </summary>
[RequireComponent(typeof(_MissilePool))]
[RequireComponent(typeof(_ExplosionPool))]
[RequireComponent(typeof(_ShieldPool))]
[RequireComponent(typeof(_ShadowPool))]
[RequireComponent(typeof(_IndicatorPool))]
[RequireComponent(typeof(_GemPool))]
[RequireComponent(typeof(_BlastPool))]
[RequireComponent(typeof(_BeePool))]
[RequireComponent(typeof(_ForeCloudPool))]
[RequireComponent(typeof(_BackCloudPool))]
[RequireComponent(typeof(_RocketPool))]
[RequireComponent(typeof(_RocketIndicatorPool))]
[RequireComponent(typeof(_RocketLaunchPointPool))]
[RequireComponent(typeof(_GemShinePool))]
[RequireComponent(typeof(_BeeIndicatorPool))]
[RequireComponent(typeof(_GemIndicatorPool))]
[RequireComponent(typeof(_ScorePool))]
public class _GamePool : MonoSingleton<_GamePool> {
    public enum Type {
        Missile,
        Explosion,
        Shield,
        Shadow,
        MissileIndicator,
        Gem,
        Blast,
        Bee,
        ForeCloud,
        BackCloud,
        Rocket,
        RocketIndicator,
        RocketLaunchPoint,
        GemShine,
        BeeIndicator,
        GemIndicator,
        Score,
    };

    public _MissilePool MissilePool;
	public _ExplosionPool ExplosionPool;
	public _ShieldPool ShieldPool;
    public _ShadowPool ShadowPool;
	public _IndicatorPool IndicatorPool;
	public _GemPool GemPool;
	public _BlastPool BlastPool;
	public _BeePool BeePool;
	public _ForeCloudPool ForeCloudPool;
	public _BackCloudPool BackCloudPool;
	public _RocketPool RocketPool;
	public _RocketIndicatorPool RocketIndicatorPool;
	public _RocketLaunchPointPool RocketLaunchPointPool;
	public _GemShinePool GemShinePool;
    public _BeeIndicatorPool BeeIndicatorPool;
    public _GemIndicatorPool GemIndicatorPool;
    public _ScorePool ScorePool;


    private Dictionary<Type, ICreator<GameObject>> pools = new Dictionary<Type, ICreator<GameObject>>();

    public GameObject New(Type type) {
        GameObject o = Creator(type).New();
        if (o != null) {
            o.transform.parent = null;
        }

        return o;
    }

    public void Delete(Type type, GameObject o) {
        // Only active objects are taken back; the default ObjectLoader deactivates objects on
        // return, so a second Delete of the same object is ignored.
        if (o != null && o.activeSelf && _GamePool.instance != null) {
            // Returned objects wait under the instance that Awake kept across scene loads, so they
            // are not destroyed with the scene.
            o.transform.parent = _GamePool.instance.transform;
            Creator(type).Delete(o);
        }
    }

    private ICreator<GameObject> Creator(Type type) {
        ICreator<GameObject> c = null;
        // An unknown type logs an error and returns null; Awake gives every Type an entry, but an
        // unassigned pool field is stored as null.
        if (!pools.TryGetValue(type, out c)) {
            Debug.LogError("can't find pool: " + type);
        }

        return c;
    }

    void Awake() {
        // singleton
        if (_GamePool.instance != null && _GamePool.instance != this) {
            Destroy(this.gameObject);
        }
        else if (_GamePool.instance == null) {
            _GamePool.instance = this;
            DontDestroyOnLoad(this.gameObject);
        }

        pools.Add(Type.Missile, MissilePool);
		pools.Add(Type.Explosion, ExplosionPool);
		pools.Add(Type.Shield, ShieldPool);
		pools.Add(Type.Shadow, ShadowPool);
		// MissileIndicator is served by IndicatorPool; every other Type maps to the pool of the
		// same name.
		pools.Add(Type.MissileIndicator, IndicatorPool);
		pools.Add(Type.Gem, GemPool);
		pools.Add(Type.Blast, BlastPool);
		pools.Add(Type.Bee, BeePool);
		pools.Add(Type.ForeCloud, ForeCloudPool);
		pools.Add(Type.BackCloud, BackCloudPool);
		pools.Add(Type.Rocket, RocketPool);
		pools.Add(Type.RocketIndicator, RocketIndicatorPool);
		pools.Add(Type.RocketLaunchPoint, RocketLaunchPointPool);
		pools.Add(Type.GemShine, GemShinePool);
		pools.Add(Type.BeeIndicator, BeeIndicatorPool);
		pools.Add(Type.GemIndicator, GemIndicatorPool);
		pools.Add(Type.Score, ScorePool);
    }
}
