/*
 * Moves the camera each frame in one of two modes, switched by a right mouse button press. The
 * default mode pans a stored target position with W/A/S/D and puts the camera on it. The
 * fly-through mode turns the camera by accumulated mouse movement and moves it along its own
 * forward and right axes. Rotations are built with QuaternionCamera and cast to Unity's
 * Quaternion.
 */
using UnityEngine;

public class theCamera : MonoBehaviour

{
    public Vector3 targetPosition = new Vector3(0,0,0);
    private float lookSpeed = 15.0f;
    private float moveSpeed = 15.0f;
    public float distance = 5.0f;
    
    public float xSpeed = 120.0f;
    public float ySpeed = 120.0f;
    
    public float yMinLimit = -20f;
    public float yMaxLimit = 80f;
    
    public float distanceMin = .5f;
    public float distanceMax = 15f;
    
    public float panSpeed = 10f;
    
    /// <summary>
    /// Accumulated degrees that persist across frames; each frame adds the mouse delta times
    /// lookSpeed.
    /// </summary>
    private float rotationX = 0.0f;
    private float rotationY = 0.0f;

    private bool debugCamera = false;

    private void flyThroughCam()
    {    
        // increment rotation speed with mouse location
            rotationX += Input.GetAxis("Mouse X") * this.lookSpeed;
            rotationY += Input.GetAxis("Mouse Y") * this.lookSpeed;

            // clamp rotation to prevent flip
            rotationY = Mathf.Clamp(rotationY, -90, 90);

            // https://docs.unity3d.com/ScriptReference/Transform-localRotation.html
            // This is a combination of your current parent's rotation and your localRotation
            this.transform.localRotation = (Quaternion) QuaternionCamera.AngleAxis(rotationX, Vector3.up);
            // Pitch is multiplied on the right of the yaw, so it turns about the already-yawed
            // local axis; using Vector3.left makes a positive rotationY tilt the view upward.
            this.transform.localRotation *= (Quaternion) QuaternionCamera.AngleAxis(rotationY, Vector3.left);

            // WASD camera movement
            this.transform.position +=
                this.transform.forward * this.moveSpeed * Input.GetAxis("Vertical") * Time.deltaTime;
            // Scaling by Time.deltaTime makes moveSpeed a per-second rate.
            this.transform.position +=
                this.transform.right * this.moveSpeed * Input.GetAxis("Horizontal") * Time.deltaTime;
        
        
    }
    

    private void defaultCam()
    {
        
        // Each key turns the camera's right vector about world up: D uses 0° (right), W −90°
        // (right (1,0,0) becomes (0,0,1)), A −180° (left) and S −270° (back).
        if(Input.GetKey(KeyCode.W))
        {
            Vector3 rotateVector = QuaternionCamera.AngleAxis(-90.0f, Vector3.up) * this.transform.right *
                                   Time.deltaTime * panSpeed;
            targetPosition = targetPosition + rotateVector;
        }
        if(Input.GetKey(KeyCode.A))
        {    
            Vector3 rotateVector = QuaternionCamera.AngleAxis(-180.0f, Vector3.up) * this.transform.right *
                                   Time.deltaTime * panSpeed;
            targetPosition = targetPosition + rotateVector;
        }
        if(Input.GetKey(KeyCode.S))
        {
            Vector3 rotateVector = QuaternionCamera.AngleAxis(-270.0f, Vector3.up) * this.transform.right *
                                   Time.deltaTime * panSpeed;
            targetPosition = targetPosition + rotateVector;
        }
        if(Input.GetKey(KeyCode.D))
        {
            Vector3 rotateVector = QuaternionCamera.AngleAxis(0.0f, Vector3.up) * this.transform.right *
                                   Time.deltaTime * panSpeed;
            targetPosition = targetPosition + rotateVector;
        }
        
        // The camera is placed on the target each frame; this mode does not change its rotation.
        transform.position = targetPosition;

    }

    void Update()
    {
        // GetMouseButtonDown is true only on the press frame, so holding the button toggles once.
        if (Input.GetMouseButtonDown(1))
        {
            SwitchCamera();
        }

        if (!debugCamera)
        {
            this.defaultCam();
        }
        else
        {
            this.flyThroughCam();
        }
    }
    
    //turn debug camera on and off
    private void SwitchCamera()
    {
        debugCamera = !debugCamera;

    }
}
