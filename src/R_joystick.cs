/*
 * Turns touch drags on a UI image into a clamped vector, whose z part is copied to
 * Rgrilivector_pos every frame, and moves the child knob up or down to match. Separately, button
 * handlers set R_Upmove, which FixedUpdate reads to turn Mile about its z axis at Speed degrees
 * per second: positive for 2, negative for 1, and not at all for 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class R_joystick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    public GameObject ball;
    private float Speed = 9f;
    public GameObject R_UpBtn_Cerceve;
    public GameObject R_downBtn_Cerceve;
    public int btnarrow1;
    public float R_Upmove;
    public float Rgrilivector_pos;
    public GameObject Mile;
    private Image Joyarka;
    private Image Joys;
    private Vector3 giriliv;

	
	void Start()
    {
		
		Joyarka = gameObject.transform.GetComponent<Image>();
        // The knob must be an Image on the first child of this object.
        Joys = gameObject.transform.GetChild(0).GetComponent<Image>();
    }
    void Update()
    {
        Rgrilivector_pos = giriliv.z;
    }
    public void OnDrag(PointerEventData ped)
    {
        Vector2 Dokun;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(Joyarka.rectTransform, ped.position, ped.enterEventCamera, out Dokun))
        {
			
			// Dividing by the rect size and doubling maps half a size from the local origin to 1.
			// For example, with width and height 200, a touch at (50, 80) gives (0.5, 0, 0.8),
			// which has a length of about 0.94 and is kept as is.
			Dokun.x = (Dokun.x / Joyarka.rectTransform.sizeDelta.x);
            Dokun.y = (Dokun.y / Joyarka.rectTransform.sizeDelta.y);
            giriliv = new Vector3(Dokun.x * 2, 0, Dokun.y * 2);
            giriliv = (giriliv.magnitude > 1.0f) ? giriliv.normalized : giriliv;
			
            // Only the vertical part moves the knob, with its sign flipped, so an input of 1
            // places it half the knob's height below centre.
            Joys.rectTransform.anchoredPosition =
                new Vector3(0, giriliv.z *
                                -Joys.rectTransform.sizeDelta.y / 2);
           
        }
    }

    public void OnPointerUp(PointerEventData ped)
    {
        // Releasing drops the published value to zero on the next Update.
        giriliv = Vector3.zero;
        Joys.rectTransform.anchoredPosition = Vector3.zero;

    }

    public void OnPointerDown(PointerEventData ped)
    {
        OnDrag(ped);
    }
    void FixedUpdate()
    {
        
        if (R_Upmove == 2)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step length.
            Mile.transform.Rotate(0, 0, Speed * Time.deltaTime);
        } 
        if (R_Upmove == 1)
        {
            Mile.transform.Rotate(0, 0, -Speed * Time.deltaTime);
        }
    }
	public void Btn_R_DownDown(){
		R_Upmove = 1;
	}
    public void RBtn_R_UpZero()
    {
        R_Upmove = 0;
        R_UpBtn_Cerceve.SetActive(false);
    }
	public void RBtn_R_DownR(){
		R_Upmove = 2;
       btnarrow1 = 1;
    }
    public void RBtn_R_UpZero_Down()
    {
        R_Upmove = 0;
        R_downBtn_Cerceve.SetActive(false);
    }
}
