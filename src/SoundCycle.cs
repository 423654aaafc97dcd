/*
 * Plays sound through Guney's GuneyController every soundCycle seconds. Start primes the timer at
 * soundCycle, so the first play happens on the first Update.
 */
using UnityEngine;

public class SoundCycle : MonoBehaviour
{
    //ПАРАМЕТРЫ
    public GameObject Guney;
    public AudioClip sound;
    private float timer;
    public float soundCycle;

    void Start() {
        timer = soundCycle;
    }

    void Update() {
        timer += Time.deltaTime;
        if (timer >= soundCycle) {
            Guney.GetComponent<GuneyController>().play(sound);
            timer = 0;
        }
    }
}
