using UnityEngine;

/// <summary>
/// The left control: the left-hand twin of R_joystick for the part that drives the bar. It lifts
/// the other end, so its buttons turn Mile the opposite way round.
/// </summary>
public class Joystick : MonoBehaviour
{
    private float Speed = 9f;
    public GameObject L_UpBtn_Cerceve;
    public GameObject L_downBtn_Cerceve;
    public float L_Upmove;
    public GameObject Mile;

    void FixedUpdate()
    {
        // 9 degrees per second; 1 and 2 turn opposite ways, 0 stops.
        if (L_Upmove == 2)
        {
            Mile.transform.Rotate(0, 0, -Speed * Time.deltaTime);
        }
        if (L_Upmove == 1)
        {
            Mile.transform.Rotate(0, 0, Speed * Time.deltaTime);
        }
    }
    public void Btn_L_DownDown()
    {
        L_Upmove = 1;
    }
    public void LBtn_L_UpZero()
    {
        L_Upmove = 0;
        L_UpBtn_Cerceve.SetActive(false);
    }
    public void LBtn_L_DownL()
    {
        L_Upmove = 2;
    }
    public void LBtn_L_UpZero_Down()
    {
        L_Upmove = 0;
        L_downBtn_Cerceve.SetActive(false);
    }
}
