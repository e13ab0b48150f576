using UnityEngine;

/// <summary>
/// Pinch-zoom and one-finger pan for the doll, active only between MouseDown and MouseUp while zoom
/// is enabled.
/// </summary>
public class PinchZoomPan : MonoBehaviour
{
    #region Variables

    public static PinchZoomPan Instance;
    private float minScal = 0.5f;
    private float maxScal = 1.5f;
    private float currentScal = 1.0f;
    /// <summary>
    /// Scale change per pixel of pinch distance: a 100 px spread adds 0.1 to the scale.
    /// </summary>
    private float perspectiveZoomSpeed = 0.001f;
    private bool IsMoveScal;
    private float OffsetX;
    private float OffsetY;
    public RectTransform ZoomImage;
    private int panFingerId;
    private Touch touch;
    public Canvas canvas;

    #endregion

    #region Unity Functions

    void Awake()
    {
        Instance = this;
    }

    #endregion

    void PanCamera()
    {
        Vector2 delta = Input.GetTouch(0).deltaPosition;
        // Moves by the raw pixel delta, so pan speed does not follow the canvas scale.
        transform.Translate(delta.x, delta.y, 0);
    }

    public void MouseDown()
    {
        if (!PlayerManagment.isZoomEnable)
        {
            return;
        }
        IsMoveScal = true;
    }

    public void MouseUp()
    {
        if (!PlayerManagment.isZoomEnable)
        {
            return;
        }
        IsMoveScal = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!IsMoveScal)
        {
            return;
        }
        if (!PlayerManagment.isZoomEnable)
        {
            return;
        }
        switch (Input.touchCount)
        {
            // Pan only follows the finger that began the touch; a different finger with the same
            // count is ignored.
            case 1: // Panning
                touch = Input.GetTouch(0);
                // A move without a recorded Began leaves panFingerId at its default 0.
                if (touch.phase == TouchPhase.Began)
                {
                    panFingerId = touch.fingerId;
                }
                else if (touch.fingerId == panFingerId && touch.phase == TouchPhase.Moved)
                {
                    PanCamera();
                }
                break;

            case 2: // Pinch
                PinchZoomInOut();
                break;

            default:
                break;
        }
    }

    void PinchZoomInOut()
    {
        if (Input.touchCount == 2)
        {
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // Find the position in the previous frame of each touch.
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            // Find the magnitude of the vector (the distance) between the touches in each frame.
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Find the difference in the distances between each frame.
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
            // Change the scale based on the change in distance between the touches.
            currentScal += -deltaMagnitudeDiff * perspectiveZoomSpeed;
            // Clamp the scale to the resolution-adjusted limits.
            currentScal = Mathf.Clamp(currentScal, minScal * ResoluationWiseSet.Instance.scal, maxScal * ResoluationWiseSet.Instance.scal);
            ZoomImage.localScale = new Vector2(currentScal, currentScal);
        }
    }
}
