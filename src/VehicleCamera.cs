/*
 * Follows the root object named "player", looked up in LateUpdate until it exists, with modeview
 * choosing the behaviour. Empty: chases behind with smoothed yaw, using height and distance from
 * the player's VehicleControl and a field of view that widens with speed. "end": orbits with
 * growing pitch and yaw and pulls back by raising camerad on the player's script. "win": drifts
 * upward and tilts, ignoring the target.
 */
using UnityEngine;

public class VehicleCamera : MonoBehaviour
{

    public string modeview;
    public Transform target;
    private float distance = 0f;
    private VehicleControl carScript;
    private Camera cameracontrol;
    private bool targetload = false;
    private float xAngle = 0f;
    private float yAngle = 0f;
    private float yVelocity = 0f;

    void Start()
    {
        cameracontrol = GetComponent<Camera>();
        xAngle = 5f;
    }

    void LateUpdate()
    {
        // On the frame the player is found the camera does not move yet.
        if (targetload == false)
        {
            if (GameObject.Find("/player") != null)
            {
                target = GameObject.Find("/player").transform;
                carScript = GameObject.Find("/player").GetComponent<VehicleControl>();
                targetload = true;
            }
        }
        else if (targetload)
        {
            // A null modeview matches no branch, so the camera stays still.
            if (modeview == string.Empty)
            {
                yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, 0.3f);
                transform.eulerAngles = new Vector3(5f, yAngle, 0f);
                Vector3 direction = transform.rotation * -Vector3.forward;
                transform.position = target.position + new Vector3(0f, carScript.camerah, 0f) + direction * carScript.camerad;
                // speed/10+60 clamped: 200 gives 80, and 300 or more is capped at 90.
                cameracontrol.fieldOfView = Mathf.Clamp(carScript.speed / 10f + 60f, 60f, 90f);
            }
            else if (modeview == "end")
            {
                // xAngle starts at 5 and grows 20 per second, and the yaw target adds five times
                // it; after one second pitch is 25 and the yaw offset 125.
                yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y + xAngle * 5, ref yVelocity, 0.3f);
                transform.eulerAngles = new Vector3(xAngle, yAngle, 0f);
                Vector3 direction = transform.rotation * -Vector3.forward;
                xAngle += 20f * Time.deltaTime;
                // camerad is written back to the player's script, so the pull-back persists and
                // adds 5 units per second.
                carScript.camerad += 5f * Time.deltaTime;
                transform.position = target.position + new Vector3(0f, carScript.camerah, 0f) + direction * carScript.camerad;
            }
            else if (modeview == "win")
            {
                transform.position = new Vector3(transform.position.x, transform.position.y + (1f * Time.deltaTime), transform.position.z);
                transform.eulerAngles = new Vector3(transform.eulerAngles.x + (1f * Time.deltaTime), transform.eulerAngles.y, 0f);
            }
        }
    }
}
