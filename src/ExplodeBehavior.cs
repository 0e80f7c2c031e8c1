using UnityEngine;

/// <summary>
/// The grenade explosion effect: plays the particles under it.
/// </summary>
public class ExplodeBehavior: WeaponAnimationController {
    public void PlayParticle() {
        StartParticle();
    }
}
