/*
 * A camera controller driven from LateUpdate. The right button, or Ctrl plus the left button on
 * macOS, orbits the camera around target. The wheel and the plus or minus keys zoom, and the arrow
 * keys slide the camera. In ModePlanFeu, a right click released within 0.25 s opens the outil
 * manager's context menu instead of rotating, so tempsClic and bTempsClic carry the press time
 * between frames. The static lockWheel flag, sceneManager.clavierActif and ModeManager.isWindow
 * gate the wheel and keyboard paths. Update adds an optional automatic spin around the world
 * origin.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Allow the user to zoom using the mouse scroll wheel or the keyboard,
/// rotate using click and drag with the right button of the mouse
/// and move using the arrow keys.
/// </summary>
[AddComponentMenu("Infinite Camera-Control/Mouse Orbit with zoom")]
public class MouseOrbit : MonoBehaviour
{
    public Transform target;
    /// Customizable range of the zoom.
    public float xSpeed = 12f;
    public float ySpeed = 12f;
    public float scrollSpeed = 10f;
    public float moveSpeed = 5f;
    /// <summary>
    /// zoomMin and zoomMax clamp only the orthographic size changed by the wheel.
    /// </summary>
    public float zoomMin = 1f;
    public float zoomMax = 20f;
    //attributes for position and orientation calculation
    public float distance;
    public Vector3 position;
    public bool isActivated;
    //axe secondaire
    public GameObject gizmo;
    public bool bAutoRotate;
    public float angleY;
    private float x;
    private float y;
    /// <summary>
    /// Extra factor on every arrow-key or tourner step, so at coefScale 1 and moveSpeed 5 the
    /// camera moves 5 × 0.15 = 0.75 units per second.
    /// </summary>
    private float reglage = 0.15f;
    /// <summary>
    /// Static, so setting it stops wheel zoom and arrow movement for every MouseOrbit at once.
    /// </summary>
    public static bool lockWheel = false;

    public SceneManager sceneManager;
    public Camera cameraForFilaire;
    public CameraManager camManager;
    public outilManager managerOutils;
    public EventSystem systemeEvent;
    /// <summary>
    /// Current slide speed: moveSpeed normally, or four times it from the frame Shift is held until
    /// a Shift key is released.
    /// </summary>
    private float mVitesse;
    public bool Rotating;
    /// <summary>
    /// Seconds since the right button went down. It is reset to 0 on release.
    /// </summary>
    public float tempsClic;
    public bool bTempsClic;
    public ReglageScene sceneReglage;

    //we have to memorize distance and rotation because the user may take mouse away from windoW
    void Start()
    {
        mVitesse = moveSpeed;
    }

    void Update()
    {
        if (bAutoRotate)
        {
            // angleY is a per-frame step of 10 × deltaTime, which gives 10 degrees per second
            // around the world Y axis through the origin.
            angleY = 10 * Time.deltaTime;
            transform.RotateAround(new Vector3(0, 0, 0), Vector3.up, angleY);
            managerOutils.VerifierSiVisible(false);
        }
    }

    /// <summary>
    /// Returns true when any component of the camera's forward vector is within 0.01 of ±1, meaning
    /// it looks almost straight along a world axis. For example, a forward of (0,-1,0), looking
    /// straight down, gives true. The result is passed to the context menu.
    /// </summary>
    bool testCamera()
    {
        float lim = 0.99f;
        Vector3 forward = gameObject.transform.forward;
        if (forward.x <= -lim || forward.x >= lim || forward.y <= -lim || forward.y >= lim || forward.z <= -lim || forward.z >= lim)
        {
            return true;
        }
        return false;
    }

    //In the Update event, we check for a move
    //and for the GUI mouse interaction for the orbit modes
    void LateUpdate()
    {
        // On macOS, Ctrl plus a left click starts rotation the way the right button does, and
        // releasing the left button stops it.
        if (Application.platform == RuntimePlatform.OSXPlayer && Input.GetMouseButtonDown(0) && Input.GetKey(KeyCode.LeftControl))
        {
            isActivated = true;
        }

        if (Input.GetMouseButtonDown(1))
        {
            isActivated = true;
            bTempsClic = true;

        }
        if (Application.platform == RuntimePlatform.OSXPlayer && Input.GetMouseButtonUp(0))
        {

            isActivated = false;
           
        }
        if (bTempsClic)
        {
            tempsClic += Time.deltaTime;
        }
        //right mouse button  up => disable
        if (Input.GetMouseButtonUp(1))
        {
            isActivated = false;
            // A release under 0.25 s counts as a click, so only short presses open the context
            // menu. Longer ones were rotations.
            if (managerOutils.ModePlanFeu && (tempsClic < 0.25f))
            {
                bool possible = testCamera();
                managerOutils.ActiverMenuContextuel(Input.mousePosition, possible);
            }
            Rotating = false;

            tempsClic = 0;
            bTempsClic = false;

        }
        //left mouse button  up => disable
        if (Input.GetMouseButtonUp(0))
        {
            isActivated = false;
            if (managerOutils.ModePlanFeu && managerOutils.menuContextuel.activeSelf)
                managerOutils.DesactiverMenuContextuel();
        }
        //Mouse interactions:camera rotation
        if (target && isActivated)
        {
            // In ModePlanFeu, rotation waits until the button has been held for 0.25 s, so a short
            // click does not turn the view. Starting to rotate closes any open context menu.
            if (!managerOutils.ModePlanFeu || tempsClic>=0.25f)
            {
                if (managerOutils.ModePlanFeu && managerOutils.menuContextuel.activeSelf)
                	managerOutils.DesactiverMenuContextuel();
                //calcul de la rotation:
                x += Input.GetAxis("Mouse X") * xSpeed;
                y -= Input.GetAxis("Mouse Y") * ySpeed;
                // Rotating is set only when both axes moved more than 0.05 in the same frame. It
                // is cleared on right-button release.
                if (Mathf.Abs(x) > 0.05f && Mathf.Abs(y) > 0.05f)
                {
                    Rotating = true;
                }
                // Yaws around target about the camera's own up axis, then pitches about its right
                // axis. The roll is then zeroed so the horizon stays level.
                transform.RotateAround(target.position, transform.up, x);
                transform.RotateAround(target.position, transform.right, y);
                Vector3 angle = transform.localEulerAngles;
                angle.z = 0;
                transform.localEulerAngles = angle;
                // The gizmo gets the inverse of the camera rotation, so it keeps showing world
                // orientation as seen from the camera.
                gizmo.transform.localRotation = Quaternion.Inverse(transform.rotation);
                managerOutils.VerifierSiVisible(false);
                // x and y are reset every frame, so each rotation uses only that frame's mouse
                // delta.
                x = 0.0F;
                y = 0.0F;
            }
		}

        if (Input.GetAxis("Mouse ScrollWheel") != 0 && MouseOrbit.lockWheel == false && !ModeManager.isWindow)
        {
            if (Camera.main.orthographic)
			{
				// In orthographic mode the wheel grows or shrinks the view size at a quarter of
				// scrollSpeed, within zoomMin and zoomMax; the wire camera and zoomOrtho are kept
				// equal to it.
				float f = (-Input.GetAxis("Mouse ScrollWheel") * scrollSpeed)*0.25f;
				// Turns f into the step that is actually allowed. For example, with size 19.5,
				// zoomMax 20, wheel -0.4 and scrollSpeed 10, f is 1.0, the clamp gives 20, and f
				// becomes 0.5.
				f = ZoomLimit(Camera.main.orthographicSize + f, zoomMin, zoomMax) - Camera.main.orthographicSize;
				camManager.zoomOrtho += f;
				Camera.main.orthographicSize +=f;
				cameraForFilaire.orthographicSize +=f;
			}
			else
			{
            	// In perspective mode, the wheel moves the camera along its own forward axis, and
            	// a positive wheel value moves it forward.
            	transform.Translate(0, 0, Input.GetAxis("Mouse ScrollWheel") * scrollSpeed, Space.Self);
			}
        }
		
		if(MouseOrbit.lockWheel==false && sceneManager.clavierActif )
		{
			if((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)))
			{
				// Checked every frame while Shift is down, and reset only on a Shift key-up, so
				// the boost lasts exactly as long as the key is held.
				mVitesse= moveSpeed*4;
			}
			if(Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyUp(KeyCode.RightShift))
			{
				mVitesse= moveSpeed;
			}

			if (Input.GetKey(KeyCode.UpArrow))
			{
				// Each arrow moves along the camera's own up or right axis by mVitesse × deltaTime
				// × coefScale × reglage.
				transform.position += transform.up *mVitesse  *Time.deltaTime * sceneReglage.coefScale * reglage; 		
			}
			if (Input.GetKey(KeyCode.DownArrow))
			{
				transform.position -= transform.up * mVitesse * Time.deltaTime * sceneReglage.coefScale * reglage;
			}
			
			if (Input.GetKey(KeyCode.RightArrow))
			{
				transform.position += transform.right * mVitesse * Time.deltaTime * sceneReglage.coefScale * reglage;
			}
			if (Input.GetKey(KeyCode.LeftArrow))
			{
				transform.position -= transform.right * mVitesse * Time.deltaTime * sceneReglage.coefScale * reglage;
			}
		}

        if (sceneManager.clavierActif)
        {
            if (Input.GetKey(KeyCode.KeypadMinus) || Input.GetKey(KeyCode.Minus))
            {
                // Skipped while an InputField has focus, so typing a minus or plus sign in a field
                // does not zoom.
                if(inputActif()==false)
                    zoomer(-0.1f);
            }
            if (Input.GetKey(KeyCode.KeypadPlus) || Input.GetKey(KeyCode.Plus))
            {
                if (inputActif() == false)
                    zoomer(0.1f);
            }
        }
    }

    /// <summary>
    /// True only when the EventSystem's selected object has an InputField component. No selection
    /// gives false.
    /// </summary>
    public bool inputActif()
    {
        GameObject cible = systemeEvent.currentSelectedGameObject;
        if (cible == null)
            return false;
        InputField input = cible.GetComponent<InputField>();
        if (input != null)
            return true;
        return false;
    }
    /// <summary>
    /// Zooms by val each call: the orthographic size of both cameras changes, or the camera
    /// translates along forward in perspective. Unlike the wheel path, it neither clamps to
    /// zoomMin/zoomMax nor changes camManager.zoomOrtho.
    /// </summary>
    public void zoomer(float val)
    {
        if (Camera.main.orthographic)
        {
            Camera.main.orthographicSize += val;
            cameraForFilaire.orthographicSize += val;
        }
        else
            transform.Translate(0, 0, val, Space.Self);
    }

    /// <summary>
    /// Each call moves the camera by one frame's arrow-key step along its up axis. The next three
    /// do the same for down, right and left.
    /// </summary>
    public void tournerHaut()
    {
        transform.position += transform.up *mVitesse * Time.deltaTime * sceneReglage.coefScale * reglage;
    }
    public void tournerBas()
    {
        transform.position -= transform.up * mVitesse* Time.deltaTime * sceneReglage.coefScale * reglage;
    }
    public void tournerDroit()
    {
        transform.position += transform.right * mVitesse * Time.deltaTime * sceneReglage.coefScale * reglage;
    }
    public void tournerGauche()
    {
        transform.position -= transform.right * mVitesse * Time.deltaTime * sceneReglage.coefScale * reglage;
    }
    public void AutoRotate()
    {
        bAutoRotate = !bAutoRotate;
    }

    //clamp value
    public static float ZoomLimit(float dist, float min, float max)
    {
        if (dist < min)
        {
            dist = min;
        }
        if (dist > max)
        {
            dist = max;
        }
        return dist;
    }
}
