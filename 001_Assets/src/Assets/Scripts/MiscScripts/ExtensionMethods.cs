/*
 * Runs a callback on a MonoBehaviour after a delay and, in the repeating forms, again at a fixed
 * interval, with overloads passing zero to four arguments. Each public method starts a private
 * coroutine on the given behaviour and returns its Coroutine handle, which can be passed to
 * StopCoroutine. The coroutine also ends when that behaviour's object is disabled or destroyed.
 */
using System.Collections;
using UnityEngine;

public static class ExtensionMethods
{
    /// <summary>
    /// Calls action after delay seconds, then every interval seconds until stopped. With delay 2
    /// and interval 0.5, calls land at 2, 2.5, 3 and onward. An interval of zero or less fires
    /// once, like DelayedAction.
    /// </summary>
    public static Coroutine DelayedActionRepeating(this MonoBehaviour mono, float delay, float interval, System.Action action)
    {
        return mono.StartCoroutine(DelayedActionCoroutine(delay, action, interval));
    }

    public static Coroutine DelayedAction(this MonoBehaviour mono, float delay, System.Action action)
    {
        return mono.StartCoroutine(DelayedActionCoroutine(delay, action));
    }

    /// <summary>
    /// Both non-generic entry points share this body, and the default interval of zero gives the
    /// one-shot case. WaitForSeconds counts scaled game time, so a time scale of zero holds every
    /// call back.
    /// </summary>
    private static IEnumerator DelayedActionCoroutine(float delay, System.Action action, float interval = 0)
    {
        yield return new WaitForSeconds(delay);
        action();

        // A zero or negative interval ends the coroutine after the single call.
        if (interval <= 0) yield break;

        // This loop has no exit of its own. Only stopping the coroutine, disabling or destroying
        // its behaviour, or an exception from action ends it.
        while (true)
        {
            yield return new WaitForSeconds(interval);
            action();
        }
    }
    /// <summary>
    /// The repeating generic overloads take the arguments before delay and interval, while the
    /// DelayedAction ones take delay first, so keep each order when calling.
    /// </summary>
    public static Coroutine DelayedActionRepeating<T>(this MonoBehaviour mono, T param, float delay, float interval, System.Action<T> action)
    {
        return mono.StartCoroutine(DelayedActionCoroutine(delay, param, action, interval));
    }

    public static Coroutine DelayedAction<T>(this MonoBehaviour mono, float delay, T param, System.Action<T> action)
    {
        return mono.StartCoroutine(DelayedActionCoroutine(delay, param, action));
    }

    /// <summary>
    /// This uses the same timing as the non-generic body. param is bound when the coroutine starts,
    /// so reassigning the caller's variable afterwards does not change what each call receives.
    /// </summary>
    private static IEnumerator DelayedActionCoroutine<T>(float delay, T param, System.Action<T> action, float interval = 0)
    {
        yield return new WaitForSeconds(delay);
        action(param);

        if (interval <= 0) yield break;

        while (true)
        {
            yield return new WaitForSeconds(interval);
            action(param);
        }
    }

    public static Coroutine DelayedActionRepeating<T, U>(this MonoBehaviour mono, T param1, U param2, float delay, float interval, System.Action<T, U> action)
    {
        return mono.StartCoroutine(DelayedActionCoroutine(delay, param1, param2, action, interval));
    }

    public static Coroutine DelayedAction<T, U>(this MonoBehaviour mono, float delay, T param1, U param2, System.Action<T, U> action)
    {
        return mono.StartCoroutine(DelayedActionCoroutine(delay, param1, param2, action));
    }

    private static IEnumerator DelayedActionCoroutine<T, U>(float delay, T param1, U param2, System.Action<T, U> action, float interval = 0)
    {
        yield return new WaitForSeconds(delay);
        action(param1, param2);

        if (interval <= 0) yield break;

        while (true)
        {
            yield return new WaitForSeconds(interval);
            action(param1, param2);
        }
    }

    public static Coroutine DelayedActionRepeating<T, U, V>(this MonoBehaviour mono, T param1, U param2, V param3, float delay, float interval, System.Action<T, U, V> action)
    {
        return mono.StartCoroutine(DelayedActionCoroutine(delay, param1, param2, param3, action, interval));
    }

    public static Coroutine DelayedAction<T, U, V>(this MonoBehaviour mono, float delay, T param1, U param2, V param3, System.Action<T, U, V> action)
    {
        return mono.StartCoroutine(DelayedActionCoroutine(delay, param1, param2, param3, action));
    }

    private static IEnumerator DelayedActionCoroutine<T, U, V>(float delay, T param1, U param2, V param3, System.Action<T, U, V> action, float interval = 0)
    {
        yield return new WaitForSeconds(delay);
        action(param1, param2, param3);

        if (interval <= 0) yield break;

        while (true)
        {
            yield return new WaitForSeconds(interval);
            action(param1, param2, param3);
        }
    }

    public static Coroutine DelayedActionRepeating<T, U, V, W>(this MonoBehaviour mono, T param1, U param2, V param3, W param4, float delay, float interval, System.Action<T, U, V, W> action)
    {
        return mono.StartCoroutine(DelayedActionCoroutine(delay, param1, param2, param3, param4, action, interval));
    }

    public static Coroutine DelayedAction<T, U, V, W>(this MonoBehaviour mono, float delay, T param1, U param2, V param3, W param4, System.Action<T, U, V, W> action)
    {
        return mono.StartCoroutine(DelayedActionCoroutine(delay, param1, param2, param3, param4, action));
    }

    private static IEnumerator DelayedActionCoroutine<T, U, V, W>(float delay, T param1, U param2, V param3, W param4, System.Action<T, U, V, W> action, float interval = 0)
    {
        yield return new WaitForSeconds(delay);
        action(param1, param2, param3, param4);

        if (interval <= 0) yield break;

        while (true)
        {
            yield return new WaitForSeconds(interval);
            action(param1, param2, param3, param4);
        }
    }
}
