/*
 * Shows an image while a shot is held. On release it hides the image and plays the explosion
 * particle, but only once half a second has passed since the first frame.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Events;

public class GrenadeExplodeAnimationController: MonoBehaviour {
    
    public Image image;
    public ExplodeBehavior BottleBreakAnimation;
    private float startTime;
    void Start()
    {

    }
    void Update() {
        // This is set once, on the first frame.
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
        if(startTime != 0 && delta > 0.5f) {
            BottleBreakAnimation.PlayParticle();
        }
    }
}
