/*
 * Shows an image while a shot is held. On release it hides the image and plays the bottle-break
 * particle, but only once half a second has passed since the first frame.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Events;

public class BottleBreakAnimationController: MonoBehaviour {
    
    public Image image;
    public BottleBreakAnimation BottleBreakAnimation;
    private float startTime;
    void Start()
    {

    }
    void Update() {
        if(startTime == 0) {
            startTime = Time.realtimeSinceStartup;
        }
    }
    public void StartShoot() {
        image.enabled = true;
    }
    public void EndShoot() {
        image.enabled = false;
        float delta = Time.realtimeSinceStartup - startTime;
        // Zero means no frame has run yet, so no particle plays then.
        if(startTime != 0 && delta > 0.5f) {
            BottleBreakAnimation.PlayParticle();
        }
    }
}
