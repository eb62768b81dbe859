/*
 * Spins its object about its own z axis at ten degrees per second.
 */
using UnityEngine;
using UnityEngine.UI;
public class Turn : MonoBehaviour
{ 
    void Start()
    {

    }
    void Update()
    {
        transform.Rotate(0, 0, 10 * Time.deltaTime);
    }
}
