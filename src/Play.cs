/*
 * Hides this object's renderer when its scene starts.
 */
using UnityEngine;

public class Play : MonoBehaviour {
    public Renderer pause;

    void Start()
    {
        renderer.enabled = false;
    }
}
