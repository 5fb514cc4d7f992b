using UnityEngine;

// the class must extend the MonoBehaviour in order to be able to attach it to a GameObject
public class GlobalControl : MonoBehaviour
{
    /* instance is how other scripts are gonna reference the 
     * this object since it will only contain one instance of GlobalControl
     * in all the scenes */
    public static GlobalControl instance;

    //  string is for the time
    public string[] levelsString = new string[0];

    //  double is for the time so that we are able to sum up all the values from the levelsDouble
    public double[] levelsDouble = new double[0];

    void Awake()
    {
        KeepOneInstanceOfTheObjectThroughoutAllTheScenes();
    }

    void KeepOneInstanceOfTheObjectThroughoutAllTheScenes()
    {
        if (instance == null)
        {
            // The first instance survives scene loads and becomes the one everyone reaches through
            // instance.
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        // this is used when another instance of GlobalControl object is created in a following scene, because we already have one
        // it gets destroyed
        else if (instance != this)
        {
            // Later copies, such as one placed in each scene, remove themselves so the stored
            // times are kept.
            Destroy(gameObject);
        }
    }
}
