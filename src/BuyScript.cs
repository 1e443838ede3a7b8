/*
 * Unity component whose Start and public Buy methods both have empty bodies.
 */
using UnityEngine;

public class BuyScript : MonoBehaviour 
{
    void Start()
    {
        
    }
    public void Buy()
    {
    }
}
