/*
 * Sets the canvas scale factor, at Start and again every frame, so that one canvas unit spans one
 * world unit of the orthographic camera.
 */
using UnityEngine;

public class _AutoScaleCanvas : MonoBehaviour {
    
    public Camera _camera;
    public Canvas canvas;

	void Awake () {
    }

    void Start()
    {
        float current_ortho = _camera.orthographicSize;
        // Half the screen height in pixels divided by orthographicSize gives pixels per world
        // unit; e.g. 1080 px with size 5 gives 108.
        float scaleFactor = Screen.height * 0.5f / current_ortho;
        canvas.scaleFactor = scaleFactor;
    }

    void Update () {
        float current_ortho = _camera.orthographicSize;
        float scaleFactor = Screen.height * 0.5f / current_ortho;
        canvas.scaleFactor = scaleFactor;
    }
}
