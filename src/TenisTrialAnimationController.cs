/*
 * Fires a volley of ball clones from ShotPoint, one per angle in ShotAngles, first after one
 * second and then every ShotPeriod seconds. Each clone is frozen and hidden once it passes
 * EndPoint, and destroyed when its tween ends.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Events;

public class TenisTrialAnimationController: MonoBehaviour {
    public float ShotPeriod;
    public float Force;
    public float[] ShotAngles;
    public Transform ShotPoint;
    public Transform EndPoint;
    public ArrowController Tenis;
    void Start() {
        InvokeRepeating("Shot", 1,ShotPeriod);
    }
    public void Shot() {
        
        for (int i = 0; i < ShotAngles.Length; i++) {
            var NewTenis = Instantiate(Tenis, transform, false);
            NewTenis.transform.position = ShotPoint.position;
            NewTenis.transform.rotation = Quaternion.Euler(0, 0, ShotAngles[i]);
            // Trails are cleared so the clone does not draw a streak from where the template was
            // to ShotPoint.
            foreach(var trail in NewTenis.GetComponentsInChildren<TrailRenderer>(true)) {
                trail.Clear();
            }
            NewTenis.gameObject.SetActive(true);
            NewTenis.shot(Force);
            var tween = TweenAction.addTweenAction(NewTenis.gameObject, (value) => {
                // Only x is compared: a ball counts as done once it is to the right of EndPoint.
                if (NewTenis.transform.position.x > EndPoint.position.x) {
                    NewTenis.GetComponentInChildren<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
                    NewTenis.GetComponentInChildren<Image>().enabled = false;
                    foreach(var particle in NewTenis.GetComponentsInChildren<ParticleSystem>(true)) {
                        particle.Stop();
                    }
                }
            }, new Vector2(0, 1), ShotPeriod, null);
            tween.onFinish = () => {
                Destroy(NewTenis.gameObject);
            };
        }
    }
}
