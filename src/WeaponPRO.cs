/*
 * Toggles the laser effect on press. While the laser is on, it detects shakes by subtracting a
 * low-pass filtered accelerometer reading from the raw one and plays an attack sound when the
 * difference is large.
 */
using UnityEngine;

public class WeaponPRO : MonoBehaviour {
	public UI2DSprite laserSprite;
	public GameObject effect;


    public float lowPassKernelWidthInSeconds = 1.0f;
    public float shakeDetectionThreshold = 2.0f;
    public bool isActivated;
    public float accelerometerUpdateInterval;

    private float lowPassFilterFactor;
    private Vector3 lowPassValue = Vector3.zero;
    private Vector3 acceleration;
    private Vector3 deltaAcceleration;

    GamePRO gs;

	void Start() {
        gs = GamePRO.Instance;
        // Squared once here so Update can compare it with sqrMagnitude without a square root; 2.0
        // becomes 4.0.
        shakeDetectionThreshold *= shakeDetectionThreshold;
        lowPassValue = Input.acceleration;
        // With an interval of 1/60 and a 1 s kernel, the factor is about 0.017. If the interval is
        // left at 0, the filtered value never moves from the reading taken here.
        lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
    }

    void Update() {
        if (isActivated) {
            acceleration = Input.acceleration;
            lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
            deltaAcceleration = acceleration - lowPassValue;
            // The attack sound fires on every frame the threshold is met, not once per shake.
            if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold) {
                gs.PlayAttackSound();
                Debug.Log("Shake event detected at time " + Time.time);
            }
        }
    }

    void OnPress(bool isPress) {
        // Only the press-down toggles the laser; the release is ignored.
        if (isPress) {
			isActivated = !isActivated;
			effect.SetActive(isActivated);
            if (isActivated) {
                gs.PlayActivationSound();
            } else {
                gs.PlayOffSound();
            }
        }
    }

    public void Reset() {
        isActivated = false;
        effect.SetActive(isActivated);
    }

    public void SetLaserSprite(Sprite newLaserSprite) {
        laserSprite.sprite2D = newLaserSprite;
    }

	public void LaserActive(bool flag) {
		laserSprite.gameObject.SetActive(flag);
	}
}
