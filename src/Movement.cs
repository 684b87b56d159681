/*
 * Moves a 2D rigidbody toward the first touch point at constant speed, flipping the sprite to face
 * it. It stops once the distance to that point starts growing. While a touch is held, each frame
 * re-aims the velocity. After release, the body keeps moving until it passes the point.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class Movement : MonoBehaviour
{
    [SerializeField]
    float moveSpeed = 3f;

    bool facingRight = true;

    public Animator animator;
    Rigidbody2D rb;

    Touch touch;

    Vector3 touchPosition;
    Vector3 whereToMove;

    bool isMoving = false;

    float previousDistanceToTouchPos;
    float currentDistanceToTouchPos;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {

        if (isMoving)
        {
            currentDistanceToTouchPos = (touchPosition - transform.position).magnitude;

          
        }


        if (Input.touchCount > 0)
        {
            touch = Input.GetTouch(0);

            if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
            {

                previousDistanceToTouchPos = 0;
                currentDistanceToTouchPos = 0;

                isMoving = true;

                animator.SetBool("isMoving", isMoving);

                touchPosition = Camera.main.ScreenToWorldPoint(touch.position);
                // Zeroing z keeps the camera's depth out of the distance checks.
                touchPosition.z = 0;

                if (transform.position.x - touchPosition.x < 0 && !facingRight)
                {
                    Flip();
                }

                else if (transform.position.x - touchPosition.x > 0 && facingRight)
                {
                    Flip();
                }



                // Normalizing keeps the speed fixed. An offset of (3,4) gives (0.6,0.8), so the
                // velocity is (1.8,2.4) at moveSpeed 3.
                whereToMove = (touchPosition - transform.position).normalized;

                rb.velocity = new Vector2(whereToMove.x * moveSpeed, whereToMove.y * moveSpeed);
            }
        }

        // Distance is sampled at frame start as current and at frame end as previous. When it
        // grows, for example from 0.05 to 0.07, the body has overshot and stops. Both values are
        // zeroed while touching, so this check never fires then.
        if( currentDistanceToTouchPos > previousDistanceToTouchPos)
        {
            isMoving = false;

            rb.velocity = new Vector2(0f, 0f);

            animator.SetBool("isMoving", isMoving);
        }

        if (isMoving)
        {
            previousDistanceToTouchPos = (touchPosition - transform.position).magnitude;

        }


    }

    void Flip()
    {
        facingRight = !facingRight;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        theScale.z = 0;
        transform.localScale = theScale;
    }

}
