/*
 * Once at Start, sets every child Text's font size to Screen.width / DivideBy using integer
 * division, e.g. 1080 / 30 gives 36.
 */
using UnityEngine;
using UnityEngine.UI;

public class AllTextSizesScript : MonoBehaviour {

    public int DivideBy;

    int textsize;

    Text[] allnames;

    // Use this for initialization
    void Start () {

        textsize = Screen.width / DivideBy;

        SetNames();


    }

    void SetNames ()
    {
        allnames = GetComponentsInChildren<Text>();

        foreach (Text t in allnames) {
            t.fontSize = textsize;
        }

    }
}
