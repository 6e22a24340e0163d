/*
 * Drives a four-legged body on a Rigidbody. Each physics step sets a leg swing speed from
 * velocity, pitches the body by its depth below a water height, and animates the legs with a
 * three-state machine. When iscs is 1, it also turns keyboard keys into forces. LegState 0 eases
 * every leg back to upright. States 1 and -1 swing diagonal pairs in opposite directions and flip
 * at the front-left leg's limits. IsInTrigger, set by the trigger callbacks, gates jumping.
 */
using UnityEngine;

public class sbam1 : MonoBehaviour
{
    // Start is called before the first frame update
    public int LegState;
    /// <summary>
    /// These hold the x component of each leg's local rotation quaternion, not an angle. For a pure
    /// x rotation this is sin(angle/2), so 0.02 is about 2.3° and 0.25 is about 29°.
    /// </summary>
    public float FrontLeftRotX;
    public float FrontRightRotX;
    public float HindLeftRotX;
    public float HindRightRotX;

    public float LegStepAngle;
    public float LegSpeed;
    public float mins;
    public float downs;
    public float MaxUpVelocity;

    public float waterheight;
    public float TiltScale;
    public float MaxTilt;

    public float SpeedScale;
    public float FixAngle;


    //body
    public GameObject body;
    //fei
    public GameObject FrontLeftLeg;
    public GameObject FrontRightLeg;
    //hou
    public GameObject HindLeftLeg;
    public GameObject HindRightLeg;

    public int iscs;
    public float css;
    public float JumpForce;
    public float SideForce;

    public int IsInTrigger;

   
    void Start()
    {
        // The water height is stored as an integer preference, so it is always a whole number of
        // units. A missing key gives 0.
        waterheight = PlayerPrefs.GetInt("sw");
    }


    void FixedUpdate()
    {
        // The velocity's length times SpeedScale, so any direction of travel swings the legs.
        LegSpeed = GetComponent<Rigidbody>().velocity.magnitude * SpeedScale;
        // A magnitude is never negative, so only a negative SpeedScale reaches this. Flipping the
        // sign leaves the swing direction to LegState alone.
        if (LegSpeed < 0)
        {
            LegSpeed = -LegSpeed;
        }

        print(GetComponent<Rigidbody>().velocity.y);
        // Rising faster than MaxUpVelocity or falling below downs cuts the swing to a tenth, so
        // the legs nearly stop while jumping or dropping.
        if (GetComponent<Rigidbody>().velocity.y > MaxUpVelocity)
        {
            LegSpeed = LegSpeed * 0.1f;
        }
        if (GetComponent<Rigidbody>().velocity.y < downs)
        {
            LegSpeed = LegSpeed * 0.1f;
        }
        // Pitch grows with depth below the water. Example: waterheight 0, y -2 and TiltScale 5
        // give 10°, and a MaxTilt of 8 caps it at 8°. Setting all three angles also zeroes y and z
        // every step, so the body never keeps a yaw or roll.
        if (transform.position.y < waterheight)
        {
            if ((waterheight - transform.position.y) * TiltScale < MaxTilt)
            {
                transform.localEulerAngles = new Vector3((waterheight - transform.position.y) * TiltScale, 0, 0);
            }
            else { transform.localEulerAngles = new Vector3(MaxTilt, 0, 0); }
        }
        else { transform.localEulerAngles = new Vector3(0, 0, 0); }


        // These are read before this step's rotations, so the state switches below act on the
        // previous step's pose.
        FrontLeftRotX = FrontLeftLeg.transform.localRotation.x;
        FrontRightRotX = FrontRightLeg.transform.localRotation.x;
        HindLeftRotX = HindLeftLeg.transform.localRotation.x;
        HindRightRotX = HindRightLeg.transform.localRotation.x;
        if (LegState == 0)

        {
            // The idle case nudges each leg by LegStepAngle degrees toward upright. It stops
            // inside the ±0.02 dead band, which must be wider than one step or the leg flips back
            // and forth.
            if (FrontLeftRotX > 0.02f)
            {
                FrontLeftLeg.transform.Rotate(new Vector3(-LegStepAngle, 0f, 0f));
            }
            if (FrontLeftRotX < -0.02f)
            {
                FrontLeftLeg.transform.Rotate(new Vector3(LegStepAngle, 0f, 0f));
            }
            if (FrontRightRotX > 0.02f)
            {
                FrontRightLeg.transform.Rotate(new Vector3(-LegStepAngle, 0f, 0f));
            }
            if (FrontRightRotX < -0.02f)
            {
                FrontRightLeg.transform.Rotate(new Vector3(LegStepAngle, 0f, 0f));
            }
            if (HindLeftRotX > 0.02f)
            {
                HindLeftLeg.transform.Rotate(new Vector3(-LegStepAngle, 0f, 0f));
            }
            if (HindLeftRotX < -0.02f)
            {
                HindLeftLeg.transform.Rotate(new Vector3(LegStepAngle, 0f, 0f));
            }
            if (HindRightRotX > 0.02f)
            {
                HindRightLeg.transform.Rotate(new Vector3(-LegStepAngle, 0f, 0f));
            }
            if (HindRightRotX < -0.02f)
            {
                HindRightLeg.transform.Rotate(new Vector3(LegStepAngle, 0f, 0f));
            }
        }

        if (LegState == 1)
        {
            FrontLeftLeg.transform.Rotate(new Vector3(-LegSpeed, 0f, 0f));
            FrontRightLeg.transform.Rotate(new Vector3(LegSpeed, 0f, 0f));
            HindLeftLeg.transform.Rotate(new Vector3(LegSpeed, 0f, 0f));
            HindRightLeg.transform.Rotate(new Vector3(-LegSpeed, 0f, 0f));
        }
        if (LegState == -1)
        {
            FrontLeftLeg.transform.Rotate(new Vector3(LegSpeed, 0f, 0f));
            FrontRightLeg.transform.Rotate(new Vector3(-LegSpeed, 0f, 0f));
            HindLeftLeg.transform.Rotate(new Vector3(-LegSpeed, 0f, 0f));
            HindRightLeg.transform.Rotate(new Vector3(LegSpeed, 0f, 0f));
        }
        // Once the front-left leg passes about +29°, all four legs snap to ±FixAngle and the swing
        // reverses. The next check reverses it again past about -29°, so the legs rock between the
        // two limits.
        if (LegState == -1 && FrontLeftRotX > 0.25f)
        {
            FrontLeftLeg.transform.localEulerAngles = new Vector3(FixAngle, 0, 0);
            FrontRightLeg.transform.localEulerAngles = new Vector3(-FixAngle, 0, 0);
            HindLeftLeg.transform.localEulerAngles = new Vector3(-FixAngle, 0, 0);
            HindRightLeg.transform.localEulerAngles = new Vector3(FixAngle, 0, 0);
            LegState = 1;
        }
        if (LegState == 1 && FrontLeftRotX < -0.25f)
        {
            FrontLeftLeg.transform.localEulerAngles = new Vector3(-FixAngle, 0, 0);
            FrontRightLeg.transform.localEulerAngles = new Vector3(FixAngle, 0, 0);
            HindLeftLeg.transform.localEulerAngles = new Vector3(FixAngle, 0, 0);
            HindRightLeg.transform.localEulerAngles = new Vector3(-FixAngle, 0, 0);
            LegState = -1;
        }
        // Every velocity component within ±mins drops the legs to idle. The block below restarts
        // swinging in state 1 as soon as any component leaves that band.
        if (Mathf.Abs(GetComponent<Rigidbody>().velocity.z) < mins)
        {
            if (Mathf.Abs(GetComponent<Rigidbody>().velocity.x) < mins)
            {
                if (Mathf.Abs(GetComponent<Rigidbody>().velocity.y) < mins)
                {
                    LegState = 0;
                }

            }
        }
        if (LegState == 0)
        {
            if (GetComponent<Rigidbody>().velocity.x > mins)
            {
                LegState = 1;
            }
            if (GetComponent<Rigidbody>().velocity.y > mins)
            {
                LegState = 1;
            }
            if (GetComponent<Rigidbody>().velocity.z > mins)
            {
                LegState = 1;
            }
            if (GetComponent<Rigidbody>().velocity.x < -mins)
            {
                LegState = 1;
            }
            if (GetComponent<Rigidbody>().velocity.y < -mins)
            {
                LegState = 1;
            }
            if (GetComponent<Rigidbody>().velocity.z < -mins)
            {
                LegState = 1;
            }
        }
        // keyborad

        if (iscs == 1)
        {
            // While Space is held and the body is in a trigger, an upward force of 10·JumpForce is
            // added on every physics step, not once.
            if (Input.GetKey(KeyCode.Space))
            {
                if (IsInTrigger == 1)
                {
                    GetComponent<Rigidbody>().AddForce(new Vector3(0, 10, 0) * JumpForce);
                }
            }
            // Forces act along world axes: W and S along z with css, and A and D along x with
            // SideForce, whatever way the body faces.
            if (Input.GetKey(KeyCode.W))
            {
                GetComponent<Rigidbody>().AddForce(new Vector3(0, 0, 1) * css);
            }
            if (Input.GetKey(KeyCode.S))
            {
                GetComponent<Rigidbody>().AddForce(new Vector3(0, 0, -1) * css);
            }
            if (Input.GetKey(KeyCode.A))
            {
                GetComponent<Rigidbody>().AddForce(new Vector3(-1, 0, 0) * SideForce);
            }
            if (Input.GetKey(KeyCode.D))
            {
                GetComponent<Rigidbody>().AddForce(new Vector3(1, 0, 0) * SideForce);
            }
        }

    }
    private void OnTriggerStay(Collider col)
    {
        // This is raised on every physics step that any trigger is overlapped. After leaving one
        // of two overlapping triggers, it clears the flag until the next step sets it again.
        IsInTrigger = 1;
    }
    private void OnTriggerExit(Collider col)
    {
        IsInTrigger = 0;
    }
}
