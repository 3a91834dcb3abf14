/*
 * Returns a Perlin noise value per cell: the index divided by gridSize, times scale, plus a seed
 * drawn in Awake between 0 and offsetX or offsetY, so each run samples elsewhere.
 */
using UnityEngine;
using SELDELOR;

public abstract class _GridNoiseMaker : MonoBehaviour
{
    public abstract float Noise(Index index);
}

public class _SimpleGridNoiseMaker : _GridNoiseMaker
{
    float seedX;
    float seedY;
    public Vector2 gridSize = new Vector2(100.0f, 100.0f);
    public float scale = 1.0f;
    public float offsetX = 10.0f;
    public float offsetY = 10.0f;

    public void Awake()
    {
        seedX = Random.value * offsetX;
        seedY = Random.value * offsetY;
    }

    public override float Noise(Index index)
    {
        float x = index.x / gridSize.x * scale + seedX;
        float y = index.y / gridSize.y * scale + seedY;

        return Mathf.PerlinNoise(x, y);
    }
}
