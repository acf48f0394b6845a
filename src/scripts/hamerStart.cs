using UnityEngine;

public class hamerStart : MonoBehaviour
{
    public PlayerDatas hamer;
    public PlayerDatas pdata;
    public float shake_decay = 0.002f;
    public float shake_intensity = 0.3f;
    bool inBox;
    bool inServ;
    int hited;
    Collider2D box;
    Vector3 originPosition;
    Quaternion originRotation;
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
            box = collision;
        }
        if(collision.CompareTag("serv") && !collision.isTrigger)
        {
            inServ = true;
            box = collision;
        }
    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.CompareTag("box") && !collision.isTrigger)
        {
            inBox = false;
            hited = 0;
            box = null;
        }

        if(collision.CompareTag("serv") && !collision.isTrigger)
        {
            inServ = false;
            hited = 0;
            box = null;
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
            temp_shake_intensity -= shake_decay;
        }

        if(hited < 4) 
        {
            if((inBox || inServ) && Input.GetMouseButtonUp(1))
            {
                Shake();
                hited ++;
            }

        }
        else if (box != null)
        {
            box.gameObject.SetActive(false);
            if(inServ)
            {
                pdata.isServBreak = true;
            }
        }
    }
}
