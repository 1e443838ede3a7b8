/*
 * Sets the Text's font size to Screen.width / DivideBy in integer division, e.g. 1080 / 20 = 54; a
 * DivideBy of zero throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextSizeScript : MonoBehaviour
{
    Text text;
    public int DivideBy;
    private int textsize;

    void Start()
    {
        text = GetComponent<Text>();
        textsize = Screen.width / DivideBy;
        text.fontSize = textsize;
    }
}
