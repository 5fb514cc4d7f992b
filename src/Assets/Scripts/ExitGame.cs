/*
 * Exposes a public method that quits the application via Application.Quit.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour
{
    public void Quit()
    {
        Application.Quit();
    }
}
