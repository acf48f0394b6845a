/*
 * Toggles the player's climbing mode with E while the player is inside this trigger. While
 * climbing, the platform collider becomes a trigger so the player can pass through it. Leaving the
 * trigger cancels climbing and restores the platform.
 */
using UnityEngine;

public class Ladder : MonoBehaviour
{
    public bool isInRange;
    private PlayerMovement playerMovement;

    public BoxCollider2D platform;

    void Awake()
    {
       // Takes the first object tagged Player, so Awake throws if none exists yet.
       playerMovement = GameObject.FindGameObjectsWithTag("Player")[0].GetComponent<PlayerMovement>();
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(isInRange && playerMovement.isClimbing && Input.GetKeyDown(KeyCode.E))
        {
            playerMovement.isClimbing = false;
            platform.isTrigger = false;
        }
        else if(isInRange && Input.GetKeyDown(KeyCode.E))
        {
            playerMovement.isClimbing = true;
            platform.isTrigger = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        if(collision.CompareTag("Player"))
            isInRange = true;
    }

    private void OnTriggerExit2D(Collider2D collision) {
        if(collision.CompareTag("Player"))
        {
            isInRange = false;
            playerMovement.isClimbing = false;
            platform.isTrigger = false;
        }
    }


}
