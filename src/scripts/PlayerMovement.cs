/*
 * Drives a 2D character from input. Update latches a jump request while grounded. FixedUpdate
 * refreshes the grounded test, passes scaled axis input to movePlayer, then updates the animator
 * parameters and the facing. While isClimbing, which the ladder script sets, only vertical input
 * drives the velocity and jumps are not applied. The start position comes from the shared pdata
 * asset.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float moveSpeed;
    public float jumpForce;
    public Rigidbody2D rb;


    public bool isJumping;
    public bool isGrounded;
    public bool isClimbing;
    public Transform groundCheckLeft;
    public Transform groundCheckRight;
    public Animator animator;
    public SpriteRenderer spriteRenderer;
    /// <summary>
    /// SmoothDamp's running velocity, shared by both movement branches.
    /// </summary>
    private Vector3 velocity = Vector3.zero;

    public PlayerDatas pdata;

    
    
    // Start is called before the first frame update
    public void Start()
    {
        transform.position =  pdata.spawPos;
    }
    
    
    private void movePlayer(float horizontalMovement, float verticalMovement)
    {
        Vector3 playerVelocity;
        if(isClimbing)
        {
            playerVelocity = new Vector2(0, verticalMovement);
            rb.velocity = Vector3.SmoothDamp(rb.velocity, playerVelocity, ref velocity, .05f);
            // Returning here leaves isJumping set, so a latched jump fires once climbing ends.
            return;
        }
        else
        {
            playerVelocity = new Vector2(horizontalMovement, rb.velocity.y);
            rb.velocity = Vector3.SmoothDamp(rb.velocity, playerVelocity, ref velocity, .05f);
            if(isJumping)
            {
                rb.AddForce(new Vector2(0, jumpForce));
                isJumping = false;
            }
        }
        
    }

    private void flip(float velocity)
    {
        if(velocity > 0.1f)
        {
            // Yaw 0 faces right and 180 mirrors left; speeds within ±0.1 keep the current facing.
            rb.transform.eulerAngles = new Vector2(rb.transform.eulerAngles.x, 0);
        }
        else if(velocity < -0.1f)
        {
            rb.transform.eulerAngles = new Vector2(rb.transform.eulerAngles.x, 180);
        }
    }

    void Update()
    {
        // GetButtonDown is read per frame here; the flag carries the jump to the next FixedUpdate.
        if(Input.GetButtonDown("Jump") && isGrounded)
        {
            isJumping = true;
        }
    }

    void FixedUpdate()
    {
        isGrounded = Physics2D.OverlapArea(groundCheckLeft.position, groundCheckRight.position);
        float horizontalMovement = Input.GetAxis("Horizontal") * moveSpeed * Time.deltaTime;
        float verticalMovement = Input.GetAxis("Vertical") * moveSpeed * Time.deltaTime;

        movePlayer(horizontalMovement, verticalMovement);

        float speed = Mathf.Abs(rb.velocity.x);
        animator.SetFloat("Speed", speed);
        animator.SetBool("isClimbing", isClimbing);
        flip(rb.velocity.x);
    }
}
