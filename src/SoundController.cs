/*
 * Keeps the last awoken instance in i, giving static access to its AudioSource.
 */
using UnityEngine;

public class SoundController: MonoBehaviour {
    public static SoundController i;
    public AudioSource AudioSource;
    void Awake() {
        i = this;
    }
}
