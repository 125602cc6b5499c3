/*
 * Each click toggles pause. The first click hides this renderer, shows play and sets timeScale to
 * 0. The next click reverses all three.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
    public Renderer play; 	
    public bool IsPaused = true;

    void OnMouseDown()
    {
        if (IsPaused == true) 
        {
            renderer.enabled = false;
            play.renderer.enabled = true;
            Time.timeScale = 0;
			IsPaused = false;
		}
		else if (IsPaused == false) 
		{
			IsPaused = true;
                play.renderer.enabled = false;
                renderer.enabled = true;
                Time.timeScale = 1;
		}
    }
}
