/*
 * On contact with a non-trigger Player collider, stores newPlayerPos as the next spawn and loads
 * sceanToLoad. A hamer-tagged object is hidden instead, and its spawn is set one unit right of
 * newPlayerPos.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class TpScean : MonoBehaviour
{
    public string sceanToLoad; 
    public Vector2 newPlayerPos;
    public PlayerDatas pdata;
    public PlayerDatas hamer;

    public void OnTriggerEnter2D(Collider2D collision) {
        if(collision.CompareTag("Player") && !collision.isTrigger)
        {
            pdata.spawPos = newPlayerPos;
            SceneManager.LoadScene(sceanToLoad);
        }
        if(collision.CompareTag("hamer") && !collision.isTrigger)
        {
            hamer.spawPos  = new Vector2(newPlayerPos.x + 1f, newPlayerPos.y);
            collision.gameObject.SetActive(false);
        }
    }
}
