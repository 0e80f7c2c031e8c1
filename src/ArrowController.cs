using UnityEngine;

/// <summary>
/// A projectile: launched along its rotation.
/// </summary>
public class ArrowController: MonoBehaviour {
    public void shot(float force) {
        var body = GetComponentInChildren<Rigidbody2D>();
        body.bodyType = RigidbodyType2D.Dynamic;
        body.velocity = (Vector2)transform.right * force;
    }
}
