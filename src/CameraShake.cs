/*
 * Shakes the main camera for a given time by offsetting it each frame around a position the caller
 * supplies, then puts it back there.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
    private bool isShake;
    private Vector3 originalPosition;
    private float shakeAmount;
    private float shakeTimer;

    public static CameraShake Instance { get; set; }

    private void Awake() {
        Instance = this;
    }

    private void Update() {
        if (isShake) {
            if (shakeTimer > 0) {
                // Each frame picks a new random offset within a sphere of radius shakeAmount.
                Camera.main.transform.localPosition = originalPosition + Random.insideUnitSphere * shakeAmount;
                shakeTimer -= Time.deltaTime;
            } else {
                Camera.main.transform.localPosition = originalPosition;
                isShake = false;
            }
        }
    }

    /// <summary>
    /// Calling again during a shake restarts the timer and replaces both the amount and the home
    /// position.
    /// </summary>
    public void Shake(float time, float shakeAmount, Vector3 originalPosition) {
        this.originalPosition = originalPosition;
        this.shakeTimer = time;
        this.shakeAmount = shakeAmount;
        isShake = true;
    }

    public bool IsShake() {
        return isShake;
    }
}
