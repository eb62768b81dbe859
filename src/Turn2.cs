using UnityEngine;

public class Turn2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // Spins about the local Z axis at 20 degrees per second, whatever the frame rate.
        this.transform.Rotate(0, 0, 20 * Time.deltaTime);
        
    }
}
