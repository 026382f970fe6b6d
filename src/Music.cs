/*
 * Plays background music and one-shot sound effects through two AudioSources. Every method does
 * nothing unless the Sound preference is 1, so with sound off, pausing and resuming are skipped
 * too. PlaySound takes an index into the sounds array that is assigned in the editor.
 */
using UnityEngine;

public class Music : MonoBehaviour {

    // Attributes - GameObject Components
    public AudioSource musicSource, soundSource;
    public AudioClip[] sounds;

    // Properties
    public static Music Instance { get; set; }

    // Methods
    private void Awake() {
        Instance = this;
    }

    private void Start() {
        PlayMusic();
    }

    public void PlayMusic() {
        // Music that is already playing is not restarted.
        if (GamePreferences.Instance.Sound == 1)
            if (!musicSource.isPlaying)
                musicSource.Play();
    }

    public void PauseMusicClip() {
        if (GamePreferences.Instance.Sound == 1)
            musicSource.Pause();
    }

    public void UnPauseMusicClip() {
        if (GamePreferences.Instance.Sound == 1)
            musicSource.UnPause();
    }

    public void PlaySound(int index) {
        if (GamePreferences.Instance.Sound == 1)
            soundSource.PlayOneShot(sounds[index], 1);
    }
}
