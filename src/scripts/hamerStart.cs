/*
 * Places the hamer at its stored spawn and tracks whether it touches a box or serv collider.
 * Right-mouse releases made during that contact count as hits. Each hit starts a shake that
 * jitters position and rotation around the pose taken at that hit, fading by shake_decay per
 * frame. On the fourth hit the touched object is deactivated, and breaking a serv sets
 * pdata.isServBreak, which the door script reads.
 */
using UnityEngine;

public class hamerStart : MonoBehaviour
{
    public PlayerDatas hamer;
    public PlayerDatas pdata;
    public float shake_decay = 0.002f;
    public float shake_intensity = 0.3f;
    bool inBox;
    bool inServ;
    int hits;
    Collider2D target;
    Vector3 originPosition;
    Quaternion originRotation;
    /// <summary>
    /// Current shake strength; the jitter runs while it is positive.
    /// </summary>
    float temp_shake_intensity = 0;


    void Start()
    {
        transform.position = hamer.spawPos;
    }
    
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("box") && !collision.isTrigger)
        {
            inBox = true;
            // A later entry replaces target, so the last box or serv entered is the one broken.
            target = collision;
        }
        if(collision.CompareTag("serv") && !collision.isTrigger)
        {
            inServ = true;
            target = collision;
        }
    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.CompareTag("box") && !collision.isTrigger)
        {
            inBox = false;
            // Leaving resets the count, so all four hits must land within one contact.
            hits = 0;
            target = null;
        }

        if(collision.CompareTag("serv") && !collision.isTrigger)
        {
            inServ = false;
            hits = 0;
            target = null;
        }
    }

    private void Shake()
    {
        originPosition = transform.position;
        originRotation = transform.rotation;
        temp_shake_intensity = shake_intensity;
    }

    public void Update()
    {
        if (temp_shake_intensity > 0)
        {
            transform.position = originPosition + Random.insideUnitSphere * temp_shake_intensity;
            transform.rotation = new Quaternion(
                originRotation.x + Random.Range(-temp_shake_intensity, temp_shake_intensity) * .2f,
                originRotation.y + Random.Range(-temp_shake_intensity, temp_shake_intensity) * .2f,
                originRotation.z + Random.Range(-temp_shake_intensity, temp_shake_intensity) * .2f,
                originRotation.w + Random.Range(-temp_shake_intensity, temp_shake_intensity) * .2f);
            // With the defaults 0.3 and 0.002, a shake lasts about 150 frames.
            temp_shake_intensity -= shake_decay;
        }

        if(hits < 4) 
        {
            if((inBox || inServ) && Input.GetMouseButtonUp(1))
            {
                Shake();
                hits ++;
            }

        }
        else if (target != null)
        {
            target.gameObject.SetActive(false);
            if(inServ)
            {
                pdata.isServBreak = true;
            }
        }
    }
}
