/*
 * Hides this door at scene start once pdata records the serv as broken.
 */
using UnityEngine;

public class doorScript : MonoBehaviour
{
    public PlayerDatas pdata;
    void Start()
    {
        if(pdata.isServBreak)
        {
            gameObject.SetActive(false);
        }
    }

}
