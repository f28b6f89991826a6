/*
 * On each enable, sets this object's local offset from whether its grandparent's x lies past tope.
 */
using UnityEngine;

public class ColisionBocadilo : MonoBehaviour
{

    public float tope;
    void OnEnable()
    {
        
        if (transform.parent.parent.position.x > tope)
        {
            transform.localPosition = new Vector3(0.2f, 0.5f, 0f);
        }
        else
        {
            transform.localPosition = new Vector3(0.5f, 0.5f, 0f);
        }

    }
}
