/*
 * While a Player-tagged collider is inside this object's 2D trigger, Update slides every listed
 * transform vertically in local space. Each one moves up toward its posicionYUp entry or down
 * toward its posicionYDown entry, depending on _up. Leaving the trigger stops the motion wherever
 * it is.
 */
using UnityEngine;

public class ResetGameObjectPosition : MonoBehaviour
{

    /// <summary>
    /// Parallel with both limit arrays: for every transform, entry i must exist in each of them.
    /// </summary>
    public Transform[] objetoTransform;

    public float[] posicionYUp;
    public float[] posicionYDown;

    public bool _up;

    /// <summary>
    /// Set only by the trigger callbacks below. It is true while the player overlaps the trigger.
    /// </summary>
    bool run;

    // Update is called once per frame
    void Update()
    {
        if(run == true)
        {
            Debug.Log("Reseteando");

            if(_up == true)
            {
                for(int i = 0; i < objetoTransform.Length; i++)
                {
                    if(objetoTransform[i].localPosition.y < posicionYUp[i])
                    {
                        // Moves one unit per second. The limit is checked before the step, so an
                        // object can overshoot it by up to one frame's movement. Writing a Vector2
                        // sets local z to 0.
                        objetoTransform[i].localPosition = new Vector2(objetoTransform[i].localPosition.x, objetoTransform[i].localPosition.y + Time.deltaTime);
                    }
                }
            }
            else if(_up == false)
            {
                for (int i = 0; i < objetoTransform.Length; i++)
                {
                    if (objetoTransform[i].localPosition.y > posicionYDown[i])
                    {
                        objetoTransform[i].localPosition = new Vector2(objetoTransform[i].localPosition.x, objetoTransform[i].localPosition.y - Time.deltaTime);
                    }
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            run = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            run = false;
        }
    }



}
