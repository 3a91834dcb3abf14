/*
 * Does the same calculation as the canvas scaler. It sets canvas.scaleFactor to pixels per world
 * unit of the orthographic camera at Start and every frame after.
 */
using UnityEngine;

public class _AutoSyncCanvasSize : MonoBehaviour {
    
    public Camera _camera;
    public Canvas canvas;

	void Awake () {
    }

    void Start()
    {
        float current_ortho = _camera.orthographicSize;
        // Setting the factor in Start means it is already in place before the first Update runs.
        float scaleFactor = Screen.height * 0.5f / current_ortho;
        canvas.scaleFactor = scaleFactor;
    }

    void Update () {
        float current_ortho = _camera.orthographicSize;
        float scaleFactor = Screen.height * 0.5f / current_ortho;
        canvas.scaleFactor = scaleFactor;
    }
}
