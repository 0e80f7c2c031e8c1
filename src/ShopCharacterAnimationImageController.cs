/*
 * Cycles a Spine UI skeleton: after a random real-time delay it plays the skill animation once,
 * then loops idle and schedules the next cycle. Each frame it hides the graphic when far from zero
 * horizontally.
 */
using UnityEngine;
using Spine.Unity;
using System.Collections;

public class ShopCharacterAnimationImageController : MonoBehaviour {

    public Transform MainGrapic;
    public SkeletonGraphic SkeletonGraphic;
    
    public float SkillTime;
    public Vector2 SkillDelayTime = new Vector2(2, 7);
    public string IdleKey = "iddle";
    public string SkillKey = "skill";

	// Use this for initialization
	void Start () {
	}

    private void OnEnable()
    {
        StartCoroutine(PlaySkill(Random.Range(SkillDelayTime.x, SkillDelayTime.y)));
    }

    // Update is called once per frame
    void Update () {
        // For example, x = -480 shows the graphic and x = 520 hides it.
        MainGrapic.gameObject.SetActive(Mathf.Abs( transform.position.x) < 500);
    }

    IEnumerator PlaySkill(float delay)
    {
        yield return new WaitForSecondsRealtime(delay);

        SkeletonGraphic.AnimationState.SetAnimation(0, SkillKey, false);

        // A SkillTime of zero or less falls back to the skill animation's own length.
        yield return new WaitForSecondsRealtime(SkillTime <= 0 ? SkeletonGraphic.Skeleton.data.FindAnimation(SkillKey).duration : SkillTime);

        SkeletonGraphic.AnimationState.SetAnimation(0, IdleKey, true);

        // With the defaults, the next skill plays after 2 to 7 seconds.
        StartCoroutine(PlaySkill(Random.Range(SkillDelayTime.x, SkillDelayTime.y)));
    }
}
