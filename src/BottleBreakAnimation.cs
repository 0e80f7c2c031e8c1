using UnityEngine;

/// <summary>
/// The bottle break effect: plays the particles under it.
/// </summary>
public class BottleBreakAnimation: WeaponAnimationController {
    public void PlayParticle() {
        StartParticle();
    }
}
