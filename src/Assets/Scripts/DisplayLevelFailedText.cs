/*
 * Makes the level-failed label visible by enabling its Text component.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayLevelFailedText : MonoBehaviour
{
    public Text levelFailedText;

    public void DisplayTextWhenLevelFailed()
    {
        levelFailedText.enabled = true;
    }
}
