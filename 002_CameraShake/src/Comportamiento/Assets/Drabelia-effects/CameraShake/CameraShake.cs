/*
 * Shakes a camera sideways by moving only its local x along a sine wave that shrinks after each
 * full cycle. The four coroutines differ in starting amplitude, and one differs in the direction
 * of its first swing; all share the speed, count, decay and reset settings held in the fields.
 * Each is run with StartCoroutine, takes one sample per frame, and finally sets x to 0 or back to
 * the x it read at the start.
 */
using System.Collections;
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public Camera cam;
    /// <summary>
    /// Only CameraShakeFuerte uses this; the other shakes have fixed starting amplitudes.
    /// </summary>
    public float startingShakeDistance = 0.8f;
    /// <summary>
    /// Multiplies the amplitude after each full cycle. With 0.8 and 0.5 the swings go 0.8, 0.4,
    /// 0.2, and so on.
    /// </summary>
    public float decreasePercentage = 0.5f;
    /// <summary>
    /// Radians per second of the sine. At 50, one cycle takes 2π/50, about 0.126 s, so ten shakes
    /// last about 1.26 s.
    /// </summary>
    public float shakeSpeed = 50;
    /// <summary>
    /// Number of full cycles. At 0 the loop is skipped and only the final reset runs.
    /// </summary>
    public int numberOfShakes = 10;
    /// <summary>
    /// It is read when a shake ends, so a change during a shake still decides that shake's final x.
    /// </summary>
    public bool resetBeforeShacker = true;

    public virtual IEnumerator CameraShakeFuerte()
    {
        float hitTime = Time.time;
        // Captured once, so the shake swings around where the camera stood, even if x was nonzero.
        float originalPosition = cam.transform.localPosition.x;
        int shake = numberOfShakes;
        float shakeDistance = startingShakeDistance;

        while (shake != 0)
        {
            // Elapsed time, not frame count, sets the phase, so frame rate only changes how finely
            // the wave is sampled.
            float timer = (Time.time - hitTime) * shakeSpeed;

            float x = originalPosition - Mathf.Sin(timer) * shakeDistance;
            // The whole vector is copied, edited and written back, so y and z keep their values.
            Vector3 position = cam.transform.localPosition;
            position.x = x;
            cam.transform.localPosition = position;
            // Once the phase passes 2π, one cycle is done: the phase clock restarts, the amplitude
            // shrinks and the count drops. The overshoot past 2π is dropped, not carried into the
            // next cycle.
            if (timer > Mathf.PI * 2)
            {
                hitTime = Time.time;
                shakeDistance *= decreasePercentage;
                shake--;
            }

            yield return null;
        }

        if (resetBeforeShacker == true)
        {
            Vector3 position = cam.transform.localPosition;
            position.x = 0;
            cam.transform.localPosition = position;
        }
        else
        {
            Vector3 position = cam.transform.localPosition;
            position.x = originalPosition;
            cam.transform.localPosition = position;
        }
    }

    public virtual IEnumerator CameraShakeMedio()
    {
        float hitTime = Time.time;
        float originalPosition = cam.transform.localPosition.x;
        int shake = numberOfShakes;
        float shakeDistance = 0.4f;

        while (shake != 0)
        {
            float timer = (Time.time - hitTime) * shakeSpeed;

            // The plus sign makes this shake swing the opposite way first.
            float x = originalPosition + Mathf.Sin(timer) * shakeDistance;
            Vector3 position = cam.transform.localPosition;
            position.x = x;
            cam.transform.localPosition = position;
            if (timer > Mathf.PI * 2)
            {
                hitTime = Time.time;
                shakeDistance *= decreasePercentage;
                shake--;
            }

            yield return null;
        }

        if (resetBeforeShacker == true)
        {
            Vector3 position = cam.transform.localPosition;
            position.x = 0;
            cam.transform.localPosition = position;
        }
        else
        {
            Vector3 position = cam.transform.localPosition;
            position.x = originalPosition;
            cam.transform.localPosition = position;
        }
    }

    public virtual void ResetBeforeShackerTrue()
    {
        resetBeforeShacker = true;
    }

    public virtual void ResetBeforeShacker()
    {
        resetBeforeShacker = false;
    }

    public virtual IEnumerator CameraShakeDebil()
    {
        float hitTime = Time.time;
        float originalPosition = cam.transform.localPosition.x;
        int shake = numberOfShakes;
        float shakeDistance = 0.15f;

        while (shake != 0)
        {
            float timer = (Time.time - hitTime) * shakeSpeed;

            float x = originalPosition - Mathf.Sin(timer) * shakeDistance;
            Vector3 position = cam.transform.localPosition;
            position.x = x;
            cam.transform.localPosition = position;
            if (timer > Mathf.PI * 2)
            {
                hitTime = Time.time;
                shakeDistance *= decreasePercentage;
                shake--;
            }

            yield return null;
        }

        if (resetBeforeShacker == true)
        {
            Vector3 position = cam.transform.localPosition;
            position.x = 0;
            cam.transform.localPosition = position;
        }
        else
        {
            Vector3 position = cam.transform.localPosition;
            position.x = originalPosition;
            cam.transform.localPosition = position;
        }
    }
    public virtual IEnumerator CameraShakeEffect()
    {
        float hitTime = Time.time;
        float originalPosition = cam.transform.localPosition.x;
        int shake = numberOfShakes;
        // With a decay of 0.5, this amplitude falls below 0.0001 after eight cycles.
        float shakeDistance = 0.025f;

        while (shake != 0)
        {
            float timer = (Time.time - hitTime) * shakeSpeed;

            float x = originalPosition - Mathf.Sin(timer) * shakeDistance;
            Vector3 position = cam.transform.localPosition;
            position.x = x;
            cam.transform.localPosition = position;
            if (timer > Mathf.PI * 2)
            {
                hitTime = Time.time;
                shakeDistance *= decreasePercentage;
                shake--;
            }

            yield return null;
        }

        if (resetBeforeShacker == true)
        {
            Vector3 position = cam.transform.localPosition;
            position.x = 0;
            cam.transform.localPosition = position;
        }
        else
        {
            Vector3 position = cam.transform.localPosition;
            position.x = originalPosition;
            cam.transform.localPosition = position;
        }
    }
}
