using UnityEngine;

public class RealTurnScript : MonoBehaviour
{
    public int speed;
    // Update is called once per frame
    void Update()
    {
       
        // Rotates clockwise by speed degrees per frame, so turning rate depends on frame rate.
        transform.Rotate(new Vector3(0, 0, -speed));
    }
}
