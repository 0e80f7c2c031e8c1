/*
 * Starts or stops every particle system below this object, inactive ones included, and clears all
 * trail renderers below it.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Events;


public class WeaponAnimationController : MonoBehaviour {
    void Start() {
    }
    public void StartParticle() {
        foreach(var particle in GetComponentsInChildren<ParticleSystem>(true)) {
            particle.Play();
        }
    }
    public void StopParticle() {
        foreach (var particle in GetComponentsInChildren<ParticleSystem>(true)) {
            particle.Stop();
        }
    }
    public void StopTrail() {
        foreach (var trail in GetComponentsInChildren<TrailRenderer>(true)) {
            // Clearing drops the points already drawn.
            trail.Clear();
        }
    }
}
