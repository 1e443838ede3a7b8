/*
 * Sets the object's position once at start from the two axis fields, its sprite renderer and the
 * extra amounts.
 */
using UnityEngine;

public class PositionScript : MonoBehaviour
{
    public float Left0Right1;
    public float Down0Up1;
    public float AddMyWidthAmount;
    public float AddMyHeightAmount;
    SpriteRenderer sr;

    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        transform.position = new Vector3(Left0Right1.ToScreenSizeX(sr, AddMyWidthAmount), Down0Up1.ToScreenSizeY(sr, AddMyHeightAmount), 0);
               
    }
}
