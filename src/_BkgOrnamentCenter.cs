/*
 * Decides for each grid cell whether to place a background ornament. Cells whose noise is below
 * threshold get an object from the base cell center. That object is moved to the cell's rectangle
 * center and given the sprites and the noise value through its FSM, and then the setup event is
 * sent to it.
 */
using SELDELOR;

public class _BkgOrnamentCenter : _SimpleCellCenter
{
	public _GridCoords gridCoords;
	public _SimpleGridNoiseMaker noiseMaker;
	public _SpriteArray spriteArray;

	public float threshold = 0.2f;
	public string spritesValueName = "sprites";
	public string noiseValueName = "noise";
	public string sendEvent = "EVENT_SET_UP";

	public float maxRandomX = 100f;
	public float maxRandomY = 100f;

	void Awake(){
		var p = transform.position;
		// Awake puts this object at a random x and y within plus or minus maxRandomX and
		// maxRandomY, with z set to 0.
		p.x = UnityEngine.Random.Range(-maxRandomX,maxRandomX);
		p.y = UnityEngine.Random.Range(-maxRandomY,maxRandomY);
		p.z = 0;
		transform.position = p;
	}
	public override UnityEngine.GameObject Activate(Index i)
	{
		// Without a noise maker the noise is 0, so every cell passes whenever threshold is
		// positive.
		float noise = noiseMaker != null ? noiseMaker.Noise(i) : 0;
		UnityEngine.GameObject g = null;
		if(noise < threshold)
			g = Build(i,noise);
		return g;
	}

	public virtual UnityEngine.GameObject Build(Index i,float noise){

		UnityEngine.GameObject g = base.Activate(i);
		if(g != null && gridCoords != null && gridCoords.Initialized){


			var p = gridCoords.FindRectCenter(i);
			g.transform.position = p;

			if(spriteArray != null){
				PlayMakerHelper.SetFsmArray(g,spritesValueName,spriteArray.sprites);
			}

			// The noise is scaled to an int and truncated; e.g. 0.1234 becomes 1234.
			PlayMakerHelper.SetFsmInt(g,noiseValueName,(int)(noise * 10000));
			PlayMakerHelper.SendFsmEventSafely(g,sendEvent);
		}

		return g;
	}
}
