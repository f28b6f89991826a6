using System;
using UnityEngine;

[Serializable]
public partial class CameraShake : MonoBehaviour
{
    public CameraShake()
    {
        startingShakeDistance = 0.8f;
        decreasePercentage = 0.5f;
        shakeSpeed = 50;
        numberOfShakes = 10;
        resetBeforeShacker = true;
    }

    public virtual global::System.Collections.IEnumerator CameraShakeFuerte()
    {
        float hitTime = global::UnityEngine.Time.time;
        float originalPosition = cam.transform.localPosition.x;
        int shake = numberOfShakes;
        float shakeDistance = startingShakeDistance;

        while (shake != 0)
        {
            float timer = (global::UnityEngine.Time.time - hitTime) * shakeSpeed;

            float x = originalPosition - global::UnityEngine.Mathf.Sin(timer) * shakeDistance;
            global::UnityEngine.Vector3 position = cam.transform.localPosition;
            position.x = x;
            cam.transform.localPosition = position;
            if (!(timer <= 6.2831855f))
            {
                hitTime = global::UnityEngine.Time.time;
                shakeDistance *= decreasePercentage;
                shake--;
            }

            yield return null;
        }

        if (resetBeforeShacker == true)
        {
            global::UnityEngine.Vector3 position = cam.transform.localPosition;
            position.x = 0;
            cam.transform.localPosition = position;
        }
        else
        {
            global::UnityEngine.Vector3 position = cam.transform.localPosition;
            position.x = originalPosition;
            cam.transform.localPosition = position;
        }
    }

    public virtual global::System.Collections.IEnumerator CameraShakeMedio()
    {
        float hitTime = global::UnityEngine.Time.time;
        float originalPosition = cam.transform.localPosition.x;
        int shake = numberOfShakes;
        float shakeDistance = startingShakeDistance;
        shakeDistance = 0.4f;

        while (shake != 0)
        {
            float timer = (global::UnityEngine.Time.time - hitTime) * shakeSpeed;

            float x = originalPosition + global::UnityEngine.Mathf.Sin(timer) * shakeDistance;
            global::UnityEngine.Vector3 position = cam.transform.localPosition;
            position.x = x;
            cam.transform.localPosition = position;
            if (!(timer <= 6.2831855f))
            {
                hitTime = global::UnityEngine.Time.time;
                shakeDistance *= decreasePercentage;
                shake--;
            }

            yield return null;
        }

        if (resetBeforeShacker == true)
        {
            global::UnityEngine.Vector3 position = cam.transform.localPosition;
            position.x = 0;
            cam.transform.localPosition = position;
        }
        else
        {
            global::UnityEngine.Vector3 position = cam.transform.localPosition;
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

    public virtual global::System.Collections.IEnumerator CameraShakeDebil()
    {
        float hitTime = global::UnityEngine.Time.time;
        float originalPosition = cam.transform.localPosition.x;
        int shake = numberOfShakes;
        float shakeDistance = startingShakeDistance;
        shakeDistance = 0.15f;

        while (shake != 0)
        {
            float timer = (global::UnityEngine.Time.time - hitTime) * shakeSpeed;

            float x = originalPosition - global::UnityEngine.Mathf.Sin(timer) * shakeDistance;
            global::UnityEngine.Vector3 position = cam.transform.localPosition;
            position.x = x;
            cam.transform.localPosition = position;
            if (!(timer <= 6.2831855f))
            {
                hitTime = global::UnityEngine.Time.time;
                shakeDistance *= decreasePercentage;
                shake--;
            }

            yield return null;
        }

        if (resetBeforeShacker == true)
        {
            global::UnityEngine.Vector3 position = cam.transform.localPosition;
            position.x = 0;
            cam.transform.localPosition = position;
        }
        else
        {
            global::UnityEngine.Vector3 position = cam.transform.localPosition;
            position.x = originalPosition;
            cam.transform.localPosition = position;
        }
    }
    public virtual global::System.Collections.IEnumerator CameraShakeEffect()
    {
        float hitTime = global::UnityEngine.Time.time;
        float originalPosition = cam.transform.localPosition.x;
        int shake = numberOfShakes;
        float shakeDistance = startingShakeDistance;
        shakeDistance = 0.025f;

        while (shake != 0)
        {
            float timer = (global::UnityEngine.Time.time - hitTime) * shakeSpeed;

            float x = originalPosition - global::UnityEngine.Mathf.Sin(timer) * shakeDistance;
            global::UnityEngine.Vector3 position = cam.transform.localPosition;
            position.x = x;
            cam.transform.localPosition = position;
            if (!(timer <= 6.2831855f))
            {
                hitTime = global::UnityEngine.Time.time;
                shakeDistance *= decreasePercentage;
                shake--;
            }

            yield return null;
        }

        if (resetBeforeShacker == true)
        {
            global::UnityEngine.Vector3 position = cam.transform.localPosition;
            position.x = 0;
            cam.transform.localPosition = position;
        }
        else
        {
            global::UnityEngine.Vector3 position = cam.transform.localPosition;
            position.x = originalPosition;
            cam.transform.localPosition = position;
        }
    }
}
