/*
 * Eases this object each frame toward the king object's position plus posOffset, lagging by
 * roughly timeOffset seconds.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public GameObject king;

    public float timeOffset;
    public Vector3 posOffset;
    private Vector3 velocity;
    
    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.SmoothDamp(transform.position, king.transform.position + posOffset, ref velocity, timeOffset);
    }
}
