/*
 * Casts a ray along this object's facing to find a hamer-tagged object; T picks it up and A drops
 * it.
 */
using UnityEngine;

public class hamerHolder : MonoBehaviour
{
    public Transform hamerDetect;
    public Transform hamerHold;
    public float rayDist;
    bool isHolding;

    void Update()
    {
        // The ray is recast every frame, so holding lasts only while it still strikes the hamer.
        RaycastHit2D hit = Physics2D.Raycast(hamerDetect.position, transform.right, rayDist);

        if(hit.collider != null && hit.collider.tag == "hamer")
        {
            if(Input.GetKey(KeyCode.T))
            {
                isHolding = true;
            }
            else if(Input.GetKey(KeyCode.A))
            {
                isHolding = false;
                hit.collider.gameObject.transform.parent = null;
                hit.collider.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
            }
        }

        if(isHolding && hit.collider != null && hit.collider.tag == "hamer")
        {
            // Reparents, snaps, zeroes rotation and makes the body kinematic so physics can't pull
            // it away.
            hit.collider.gameObject.transform.parent = hamerHold;
            hit.collider.gameObject.transform.position = hamerHold.position;
            hit.collider.gameObject.transform.eulerAngles = Vector3.zero;
            hit.collider.GetComponent<Rigidbody2D>().isKinematic = true;
        }
    }
}
