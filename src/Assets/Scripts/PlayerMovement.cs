/*
 * Reads W, A, S and D in Update into flags, and FixedUpdate applies the matching forces, so input
 * is sampled each frame while physics runs on its own step. Forward and backward use zForce as a
 * plain force along z, while left and right use xForce as a direct velocity change along x. Any of
 * the four keys sets startedMoving, which Timer uses to start counting. Leaving the x range from
 * -8 to 8 ends the game, and Update clears any y rotation every frame.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public Rigidbody rb;
    public float zForce;
    public float xForce;

    private bool moveRight;
    private bool moveLeft;
    private bool moveForward;
    private bool moveBackwards;

    [HideInInspector]
    public bool startedMoving = false;

    void FixedUpdate()
    {
        MovePlayerForward();
        MovePlayerBackwards();
        MovePlayerLeft();
        MovePlayerRight();
        EndGameIfPlayerFallsDown();
    }

    void Update()
    {
        FixPlayerRotationOnYAxis();
        IfPlayerPressesWKey();
        IfPlayerPressesSKey();
        IfPlayerPressesAKey();
        IfPlayerPressesDKey();
    }

    void MovePlayerForward()
    {
        if (moveForward)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so each push scales with
            // that step length.
            rb.AddForce(0, 0, zForce * Time.deltaTime);
        }
    }

    void MovePlayerBackwards()
    {
        if (moveBackwards)
        {
            rb.AddForce(0, 0, -(zForce * Time.deltaTime));
        }
    }

    void MovePlayerLeft()
    {
        if (moveLeft)
        {
            rb.AddForce(-xForce * Time.deltaTime, 0, 0, ForceMode.VelocityChange);
        }
    }

    void MovePlayerRight()
    {
        if (moveRight)
        {
            rb.AddForce(xForce * Time.deltaTime, 0, 0, ForceMode.VelocityChange);
        }
    }

    void EndGameIfPlayerFallsDown()
    {
        // EndGame is called on every physics step while the player is outside this range, and
        // GameManager acts only on the first call.
        if (rb.position.x <= -8 || rb.position.x >= 8)
        {
            FindObjectOfType<GameManager>().EndGame();
        }
    }

    void FixPlayerRotationOnYAxis()
    {
        // Zeroing the y Euler angle stops the body from turning sideways, while its x and z tilt
        // are left as they are.
        Vector3 rotation = transform.rotation.eulerAngles;
        rotation.y = 0;
        transform.rotation = Quaternion.Euler(rotation);
    }

    void IfPlayerPressesWKey()
    {
        if (Input.GetKey("w"))
        {
            moveForward = true;
            startedMoving = true;
        }
        else
        {
            moveForward = false;
        }
    }

    void IfPlayerPressesSKey()
    {
        if (Input.GetKey("s"))
        {
            moveBackwards = true;
            startedMoving = true;
        }
        else
        {
            moveBackwards = false;
        }
    }

    void IfPlayerPressesAKey()
    {
        if (Input.GetKey("a"))
        {
            moveLeft = true;
            startedMoving = true;
        }
        else
        {
            moveLeft = false;
        }
    }

    void IfPlayerPressesDKey()
    {
        if (Input.GetKey("d"))
        {
            moveRight = true;
            startedMoving = true;
        }
        else
        {
            moveRight = false;
        }
    }
}
