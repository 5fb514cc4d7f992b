/*
 * Each frame, moves the attached object onto the player's position, either exactly in first-person
 * mode or shifted by a fixed offset in third-person mode.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    public Transform player;
    public Vector3 offset;
    public bool FirstPerson = false;

    void Update()
    {
        if (FirstPerson)
        {
            MakeCameraFirstPerson();
        }
        else
        {
            MakeCameraThirdPerson();
        }
    }

    void MakeCameraFirstPerson()
    {
        transform.position = player.position;
    }

    void MakeCameraThirdPerson()
    {
        transform.position = player.position + offset;
    }
}
