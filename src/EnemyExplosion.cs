/*
 * Plays explosions from a ring of particle systems found under its children. It reuses them in
 * order, so once all have been used the oldest is restarted.
 */
using UnityEngine;

public class EnemyExplosion : MonoBehaviour {
    private int particleIndex;
    private ParticleSystem[] explosionParticleSystem;
    private ParticleSystem.MainModule main;

    public static EnemyExplosion Instance { get; set; }

    private void Awake() {
        Instance = this;
    }

    private void Start() {
        Init();
    }

    private void Init() {
        explosionParticleSystem = new ParticleSystem[transform.childCount];
        for (int i = 0; i < transform.childCount; i++) {
            explosionParticleSystem[i] = transform.GetChild(i).gameObject.GetComponentInChildren<ParticleSystem>();
        }
    }

    public void Explode(Vector2 position, Color firstColor, Color secondColor) {
        explosionParticleSystem[particleIndex].transform.position = position;
        main = explosionParticleSystem[particleIndex].main;
        // Giving two colors makes each particle start with a random color between them.
        main.startColor = new ParticleSystem.MinMaxGradient(firstColor, secondColor);
        explosionParticleSystem[particleIndex].Play();
        particleIndex++;
        // With three systems the index runs 0, 1, 2 and then back to 0.
        if (particleIndex > explosionParticleSystem.Length-1) {
            particleIndex = 0;
        }
    }

}
