/*
 * On hitting a collider tagged Obstacle, this turns off the player's movement script and tells the
 * scene's GameManager to end the game.
 */
using UnityEngine;

public class PlayerCollision : MonoBehaviour
{
    public PlayerMovement movement;

    void OnCollisionEnter(Collision collisionInfo)
    {
        if (collisionInfo.collider.tag.Equals("Obstacle"))
        {
            DisableMovementAndEndGameOnCollision();
        }
    }

    void DisableMovementAndEndGameOnCollision()
    {
        movement.enabled = false;
        FindObjectOfType<GameManager>().EndGame();
    }
}
