/*
 * Appends a static counter that survives scene loads to a label, so the first call shows 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayLevelNumber : MonoBehaviour
{
    public Text levelText;

    private static int level = 0;

    public void DisplayLvlNumber()
    {
        levelText.text = levelText.text + ++level;
    }
}
