/*
 * Drives a pursuing AI car. Start builds wheel colliders from the wheel transforms, tunes
 * suspension and friction, finds the object tagged "player" and turns the car toward it. Each
 * physics step, FixedUpdate steers toward a point near the player, removes the car at 110 units,
 * toggles the Colliderloin child at 30 units and sets front-wheel torque from a smoothed RPM,
 * maxgear and an efficiency table. OnCollisionEnter sets maxgear to -30 on contact with certain
 * named objects, which makes torque negative. FixedUpdate restores it to 100 once the player is
 * more than 10 units away.
 */
using UnityEngine;
using System;


public class VehicleBot : MonoBehaviour
{

    [Serializable]
    public class CarWheels
    {
        public ConnectWheel wheels;
        public WheelSetting setting;
    }

    [Serializable]
    public class ConnectWheel
    {
        public Transform frontRight;
        public Transform frontLeft;
        public Transform backRight;
        public Transform backLeft;
    }

    [Serializable]
    public class WheelSetting
    {
        public bool AutomaticRadius = true;
        public float Radius = 0.25f;
        public float Weight = 3f;
        public float Distance = 0.2f;
    }

    [Serializable]
    public class CarSetting
    {
        public float springs = 1000f;
        public float dampers = 2f;
        public Vector3 shiftCentre = new Vector3(0f, -1f, 0f);
        public float stiffness = 0.1f;
        /// <summary>
        /// Multiplies torque and sets the RPM target; -30 serves as a reversing state that the
        /// collision handler sets and FixedUpdate checks.
        /// </summary>
        public int maxgear = 100;
    }

    public Transform targetplayer;
    public VehicleControl targetplayerscript;
    public bool lowerspeedop = false;
    public GameObject Colliderloin;

    private bool shifmotor = false;
    public CarWheels carWheels;
    public CarSetting carSetting;
    [HideInInspector]
    public float curTorque = 100f;
    private float lastSpeed = -10f;
    public bool activeColliderloin = false;
    [HideInInspector]
    public bool shift = false;
    public float speed = 0f;
    [HideInInspector]
    public float motorRPM = 0f;
    private float wantedRPM = 0f;
    public int maxspeed = 0;
    private float slip;
    private float slip2;
    private WheelComponent[] wheels;
    /// <summary>
    /// Entry i covers motor RPMs from i*250 up to (i+1)*250.
    /// </summary>
    private float[] efficiencyTable = new float[] {
        0.6f,0.65f,0.7f,0.75f,0.8f,0.85f,0.9f, 1f,1f, 0.95f,0.8f,0.7f,0.6f,0.5f,0.45f,0.4f,0.36f,0.33f,0.3f,0.2f,0.1f,0.05f
    };

    private float efficiencyTableStep = 250f;

    private class WheelComponent
    {
        public Transform wheel;
        public WheelCollider collider;
        public Vector3 startPos;
        public float rotation;
        public bool drive;
        public float pos_y;
    }

    /// <summary>
    /// Creates a child collider object at the wheel's position with the car's rotation. The pos_y
    /// argument is overwritten with that object's local y. A WheelCollider is briefly added to the
    /// wheel itself only to read its radius for the new collider, then destroyed.
    /// </summary>
    private WheelComponent SetWheelComponent(Transform wheel, bool drive, float pos_y)
    {
        WheelComponent comp = new WheelComponent();
		
        GameObject wheelCol = new GameObject(wheel.name + "WheelCollider");
        wheelCol.transform.parent = transform;
        wheelCol.transform.position = wheel.position;
        wheelCol.transform.eulerAngles = transform.eulerAngles;
        pos_y = wheelCol.transform.localPosition.y;
        wheel.gameObject.AddComponent<WheelCollider>();
        WheelCollider col = (WheelCollider)wheelCol.AddComponent(typeof(WheelCollider));
        col.transform.localScale = wheel.localScale;
        col.radius = wheel.GetComponent<WheelCollider> ().radius;
        Destroy(wheel.GetComponent<WheelCollider>());
        comp.wheel = wheel;
        comp.collider = wheelCol.GetComponent<WheelCollider>();
        comp.drive = drive;
        comp.pos_y = pos_y;
        comp.startPos = wheelCol.transform.localPosition;

        return comp;
    }

    void Start()
    {
        // centerOfMass is in the car's local space, so the default (0,-1,0) lowers it by one unit.
        rigidbody.centerOfMass = carSetting.shiftCentre;
		
        // Only the two front wheels are marked as driven and receive motor torque.
        wheels = new WheelComponent[4];
        wheels[0] = SetWheelComponent(carWheels.wheels.frontRight, true, carWheels.wheels.frontRight.position.y);
        wheels[1] = SetWheelComponent(carWheels.wheels.frontLeft, true, carWheels.wheels.frontLeft.position.y);
        wheels[2] = SetWheelComponent(carWheels.wheels.backRight, false, carWheels.wheels.backRight.position.y);
        wheels[3] = SetWheelComponent(carWheels.wheels.backLeft, false, carWheels.wheels.backLeft.position.y);

		
        foreach (WheelComponent comp in wheels)
        {
            WheelCollider col = comp.collider;
            col.suspensionDistance = carWheels.setting.Distance;
            // The spring and friction curves are structs returned as copies, so each must be
            // assigned back to the collider or the changes are lost.
            JointSpring spring = col.suspensionSpring;
            spring.spring = carSetting.springs;
            spring.damper = carSetting.dampers;
            col.suspensionSpring = spring;
		
            // With AutomaticRadius on, the radius copied from the wheel in SetWheelComponent is
            // kept.
            if (!carWheels.setting.AutomaticRadius)
            {
                col.radius = carWheels.setting.Radius;
            }
			
            col.mass = carWheels.setting.Weight;
            WheelFrictionCurve fwd = col.forwardFriction;
            fwd.asymptoteValue = 5000f;
            fwd.extremumSlip = 2f;
            fwd.asymptoteSlip = 20f;
            fwd.stiffness = carSetting.stiffness;
            col.forwardFriction = fwd;
            WheelFrictionCurve rside = col.sidewaysFriction;
            rside.asymptoteValue = 7500f;
            rside.asymptoteSlip = 2f;
            rside.stiffness = carSetting.stiffness;
            col.sidewaysFriction = rside;
        }


        // Only direct children are searched; if several share the name the last one wins, and if
        // none match the inspector value remains.
        foreach (Transform trans in transform)
        {
            if (trans.name == "Colliderloin")
            {
                Colliderloin = trans.gameObject;  
            }
        }
        activeColliderloin = true;
        // Needs an object tagged "player" carrying VehicleControl, because FixedUpdate reads both
        // every step.
        targetplayer = GameObject.FindWithTag("player").transform;
        targetplayerscript = targetplayer.gameObject.GetComponent<VehicleControl>();
        
        
        // Y is zeroed so the car only yaws toward the player.
        Vector3 worldTarget = new Vector3(targetplayer.position.x - transform.position.x, 0, targetplayer.position.z - transform.position.z);
        transform.rotation = Quaternion.LookRotation(worldTarget, Vector3.up);
    }

    void FixedUpdate()
    {
        // Converts m/s to km/h.
        speed = rigidbody.velocity.magnitude * 3.6f;
        // A drop of more than 10 km/h in one step, while slip is below 10, sets slip to
        // lastSpeed/15; 60 to 45 gives 4. Because lastSpeed starts at -10, the first step never
        // triggers.
        if (speed < (lastSpeed - 10f) && slip < 10f)
        {
            slip = lastSpeed / 15f;
        }
        if (slip2 != 0f)
        {
            slip2 = Mathf.MoveTowards(slip2, 0f, 0.1f);
        }
        lastSpeed = speed;

        float distanceToPlayer = Vector3.Distance(targetplayer.position, transform.position);
        if (distanceToPlayer >= 110f)
        {
            // The game manager's pursuer count must drop before the car is removed. Destroy takes
            // effect at the end of the frame, so the rest of this step still runs; deactivating the
            // car keeps later physics steps of the same frame from counting it again.
            GameObject.Find("/gamemanager").GetComponent<gamemanagerscript>().nbrpolice -= 1;
            gameObject.SetActive(false);
            Destroy(gameObject);
        }

        // The aim point is offset from the player by distance/100 on both x and z, so a car 50
        // units away aims 0.5 units off.
        Vector3 worldTarget = new Vector3(targetplayer.position.x + (distanceToPlayer / 100) - transform.position.x, 0, targetplayer.position.z + (distanceToPlayer / 100) - transform.position.z);
        Quaternion lookRotation = Quaternion.LookRotation(worldTarget, Vector3.up);
        if (distanceToPlayer > 10f && carSetting.maxgear == -30)
        {
            carSetting.maxgear = 100;
        }

        // Within 30 units the turn rate is speed*0.01 degrees per step (1 degree at 100 km/h).
        // Farther away, 10 more degrees are added so the car swings round quickly. Rotation is
        // written to the transform, not through the rigidbody.
        if (distanceToPlayer <= 30)
        {
            transform.rotation = Quaternion.RotateTowards(transform.rotation, lookRotation, speed * 0.01f);
        }
        else
        {
            transform.rotation = Quaternion.RotateTowards(transform.rotation, lookRotation, speed * 0.01f + 10);
        }

        // activeColliderloin mirrors the child's state so SetActive runs only when the 30-unit
        // line is crossed.
        if (activeColliderloin && distanceToPlayer <= 30)
        {
            Colliderloin.SetActive(false);
            activeColliderloin = false;
        }
        else if (!activeColliderloin && distanceToPlayer > 30)
        {
            Colliderloin.SetActive(true);
            activeColliderloin = true;
        }

        // Converges to 550/(1-0.9) = 5500: from 0 it goes 550, 1045, 1490 and so on. Driven wheels
        // spinning faster than this get no torque.
        wantedRPM = 550f + wantedRPM * 0.9f;
        // Eases 5% per step toward |1400*maxgear|, which is 140000 at gear 100, so it soon passes
        // 5500 and is set to 5200. That gives table index 20 and efficiency 0.1. After a collision
        // it restarts from 0 with a target of 42000.
        motorRPM = 0.95f * motorRPM + 0.05f * Mathf.Abs(1400 * carSetting.maxgear);
        if (motorRPM > 5500f)
        {
            motorRPM = 5200f;
        }
        // The two clamps keep the index inside the table for any RPM, including negative values.
        int index = (int)(motorRPM / efficiencyTableStep);
        if (index >= efficiencyTable.Length)
        {
            index = (efficiencyTable.Length - 1);
        }
        if (index < 0)
        {
            index = 0;
        }

        // With curTorque 100, maxgear 100 and efficiency 0.1 this is 10000; at maxgear -30 it is
        // negative and pushes the car backward.
        float newTorque = 10f * curTorque * carSetting.maxgear * efficiencyTable[index];
        foreach (WheelComponent comp in wheels)
        {
            WheelCollider col = comp.collider;
            if (comp.drive)
            {
                if (Mathf.Abs(col.rpm) > Mathf.Abs(wantedRPM))
                {
                    col.motorTorque = 0f;
                }
                else if (((speed < (targetplayerscript.speed + (maxspeed / 20)) && speed < maxspeed) || (distanceToPlayer > 30 && speed < maxspeed)) || (speed < (maxspeed / 20)))
                {
                    col.motorTorque = (col.motorTorque * 0.9f) + (newTorque * 0.1f);
                }
                else
                {
                    col.motorTorque = 0;
                }
            }

            // Wheel meshes are spun only near the player. rpm*360/60 is degrees per second,
            // wrapped into 0 to 360.
            if (distanceToPlayer < 30)
            {
                comp.rotation = Mathf.Repeat(comp.rotation + Time.deltaTime * col.rpm * 360f / 60f, 360f);
                comp.wheel.localRotation = Quaternion.Euler(comp.rotation, 0f, 0f);
            }
        }
    }

    void OnCollisionEnter(Collision other)
    {
        // Only a hit while not already reversing resets motorRPM, so repeated contacts don't keep
        // zeroing it.
        if (carSetting.maxgear != -30)
        {
            if (other.transform.name == "player" || other.transform.name == "Collider" || other.transform.name == "policebot")
            {
                carSetting.maxgear = -30;
                motorRPM = 0;
            }
        }
    }
}
