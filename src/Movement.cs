/*
 * Steers the object it is attached to, the spawned opponent that OppnentAi later stops, around a
 * loop of four waypoints: A, B, C, D and back to A. Start picks the waypoints of the current
 * tournament from GameManager. Each frame, the speed comes from OppnentAi.maxSpeed, the object
 * turns smoothly toward the active waypoint and moves along its own forward axis. Reaching a box
 * around the active waypoint moves the single true flag to the next one.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    /// <summary>
    /// Holds the most recent instance to run Awake.
    /// </summary>
    private static Movement instance;

    public static Movement Instance
    {
        get
        {
            return instance;
        }

    }
    void Awake()
    {

        instance = this;
    }

    public GameObject pointa;
    public GameObject pointb;
    public GameObject pointc;
    public GameObject pointd;
    /// <summary>
    /// Exactly one of these four flags is true after each switch, and it names the waypoint being
    /// steered toward.
    /// </summary>
    public bool pA = true;
    public bool pB;
    public bool pC;
    public bool pD;
    /// <summary>
    /// Multiplied by Time.deltaTime as the Slerp fraction. At 60 frames per second and a value of
    /// 2, each frame turns about 3.3% of the remaining angle, so turning slows as the heading nears
    /// the target.
    /// </summary>
    public float smooth = 2.0f;
    public float speed;

    /// <summary>
    /// Any tournament value other than 1 or 2 uses the third track's waypoints.
    /// </summary>
    void Start()
    {
        pA = true;
        if (GameManager.Instance.tournament == 1)
        {
            pointa = GameManager.Instance.t1PointA;
            pointb = GameManager.Instance.t1PointB;
            pointc = GameManager.Instance.t1PointC;
            pointd = GameManager.Instance.t1PointD;
        }
        else if (GameManager.Instance.tournament == 2)
        {
            pointa = GameManager.Instance.t2PointA;
            pointb = GameManager.Instance.t2PointB;
            pointc = GameManager.Instance.t2PointC;
            pointd = GameManager.Instance.t2PointD;
        }
        else
        {
            pointa = GameManager.Instance.t3PointA;
            pointb = GameManager.Instance.t3PointB;
            pointc = GameManager.Instance.t3PointC;
            pointd = GameManager.Instance.t3PointD;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Read every frame, so OppnentAi.SetSpeed takes effect on the next frame. For example,
        // after the pointC trigger the opponent drops to 2 units per second.
        speed = OppnentAi.Instance.maxSpeed;

        if (pA)
        {
            // Despite its name this holds the waypoint position. Subtracting the object's own
            // position gives the direction to look along, and Vector3.up keeps the roll level.
            Vector3 targetDir = pointa.transform.position;
            Quaternion targetRotation = Quaternion.LookRotation(targetDir - transform.position, Vector3.up);

            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * smooth);

            // Movement follows the current heading rather than heading straight at the waypoint,
            // so the path bends as the rotation catches up.
            transform.position += transform.forward * speed * Time.deltaTime;
        }
        else if (pB)
        {
            Vector3 targetDir = pointb.transform.position;
            Quaternion targetRotation = Quaternion.LookRotation(targetDir - transform.position, Vector3.up);

            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * smooth);

            transform.position += transform.forward * speed * Time.deltaTime;
        }
        else if (pC)
        {
            Vector3 targetDir = pointc.transform.position;
            Quaternion targetRotation = Quaternion.LookRotation(targetDir - transform.position, Vector3.up);

            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * smooth);

            transform.position += transform.forward * speed * Time.deltaTime;
        }
        else if (pD)
        {
            Vector3 targetDir = pointd.transform.position;
            Quaternion targetRotation = Quaternion.LookRotation(targetDir - transform.position, Vector3.up);

            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * smooth);

            transform.position += transform.forward * speed * Time.deltaTime;
        }




        // Advances to B only when x and z match A exactly; the wider box check below also covers
        // this case.
        if (pA)
        {
            if (transform.position.x <= pointa.transform.position.x)
            {
                if (transform.position.x >= pointa.transform.position.x)
                {
                    if (transform.position.z <= pointa.transform.position.z)
                    {
                        if (transform.position.z >= pointa.transform.position.z)
                        {
                            if (pA)
                            {
                                pB = true;
                                pA = false;
                                pC = false;
                                pD = false;
                            }
                        }
                    }
                }
            }
        }
        // Waypoint A uses a 6 by 6 box in x and z and ignores height. For example, with A at (10,
        // 0, 20), a position of (12.5, 1, 18) falls inside and switches the target to B.
        if (pA)
        {
            if (transform.position.x <= pointa.transform.position.x + 3)
            {
                if (transform.position.x >= pointa.transform.position.x - 3)
                {
                    if (transform.position.z <= pointa.transform.position.z + 3)
                    {
                        if (transform.position.z >= pointa.transform.position.z - 3)
                        {
                            if (pA)
                            {
                                pB = true;
                                pA = false;
                                pC = false;
                                pD = false;
                            }
                        }
                    }
                }
            }
        }

        // B, C and D use a tighter 2 by 2 box in x and z. The inner flag check means only the
        // active waypoint can trigger a switch.
        if (transform.position.x <= pointb.transform.position.x + 1)
        {
            if (transform.position.x >= pointb.transform.position.x - 1)
            {
                if (transform.position.z <= pointb.transform.position.z + 1)
                {
                    if (transform.position.z >= pointb.transform.position.z - 1)
                    {
                        if (pB)
                        {
                            pB = false;
                            pA = false;
                            pC = true;
                            pD = false;
                        }

                    }
                }
            }
        }
        // These checks run one after another in the same frame, so a switch made just above can be
        // followed by another here if the object already sits inside the next box.
        if (transform.position.x <= pointc.transform.position.x + 1)
        {
            if (transform.position.x >= pointc.transform.position.x - 1)
            {
                if (transform.position.z <= pointc.transform.position.z + 1)
                {
                    if (transform.position.z >= pointc.transform.position.z - 1)
                    {
                        if (pC)
                        {
                            pB = false;
                            pA = false;
                            pC = false;
                            pD = true;
                        }

                    }
                }
            }
        }
        // Reaching D sets pA again, which closes the loop so the route repeats.
        if (transform.position.x <= pointd.transform.position.x + 1)
        {
            if (transform.position.x >= pointd.transform.position.x - 1)
            {
                if (transform.position.z <= pointd.transform.position.z + 1)
                {
                    if (transform.position.z >= pointd.transform.position.z - 1)
                    {
                        if (pD)
                        {
                            pB = false;
                            pA = true;
                            pC = false;
                            pD = false;
                        }

                    }
                }
            }
        }
    }
}
