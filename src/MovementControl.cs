/*
 * Moves the player's bull. While run is set, Menu.Run having raised it, speed rises by 0.5 each
 * frame, the bull moves forward, both animators receive the speed, and Slow is queued to clear run
 * one second later. With run clear, the bull coasts and loses 0.5 speed per frame until it stops.
 * Arrow keys turn it only while run is set.
 */
using UnityEngine;

public class MovementControl : MonoBehaviour
{

    public float forwardMaxSpeed = 10.0f;
    public float backwardMaxSpeed = 5.0f;
    public float currentSpeed;
    public float rotateSpeed = 20.0f;
    public bool isMoving;
    public Animator bullAnimator1;
    public Animator bullAnimator2;
    public bool run;

    private static MovementControl instance;
    public static MovementControl Instance
    {
        get
        {
            return instance;
        }
    }

    public void Awake()
    {

        instance = this;
    }

    void Start()
    {
        isMoving = false;
    }


    private void Update()
    {
        if (run == true)
        {
            // The check is made before adding, so speed can end 0.5 above the limit. For example,
            // with a limit of 10 the last step goes from 10 to 10.5. Growth is per frame, so at 60
            // frames per second it takes about 20 frames to reach 10.
            if (currentSpeed <= forwardMaxSpeed)
            {
                currentSpeed += 0.5f;
                Debug.Log(currentSpeed);
                Debug.Log("fms" + forwardMaxSpeed);
            }
            isMoving = true;
            transform.position += transform.forward * currentSpeed * Time.deltaTime;
            bullAnimator1.SetFloat("run", currentSpeed);
            bullAnimator2.SetFloat("run", currentSpeed);
            bullAnimator1.SetBool("Run", true);
            bullAnimator2.SetBool("Run", true);
            // One Slow is queued at a time, so the boost ends one second after it began.
            if (!IsInvoking("Slow"))
                Invoke("Slow", 1);
            Debug.Log("Move");
            // The arrow keys turn the bull while it runs.
            Debug.Log("left");
            // The turn is scaled by Time.deltaTime, so rotateSpeed is in degrees per second: 20
            // degrees for each second an arrow key is held.
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                isMoving = true;
                Debug.Log("left");
                bullAnimator1.SetBool("Run", true);
                bullAnimator2.SetBool("Run", true);
                isMoving = true;
                transform.Rotate(0, -rotateSpeed * Time.deltaTime, 0);
            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                bullAnimator1.SetBool("Run", true);
                bullAnimator2.SetBool("Run", true);
                isMoving = true;
                transform.Rotate(0, rotateSpeed * Time.deltaTime, 0);

            }
        }
        else
        {
            // Coasting also moves the bull by the current speed and then removes 0.5, so a bull at
            // 10.5 needs 21 frames to stop.
            if (currentSpeed > 0)
            {
                transform.position += transform.forward * currentSpeed * Time.deltaTime;
                bullAnimator1.SetFloat("run", currentSpeed);
                bullAnimator2.SetFloat("run", currentSpeed);
                bullAnimator1.SetBool("Run", true);
                bullAnimator2.SetBool("Run", true);
                currentSpeed -= 0.5f;
            }

            // The exact comparison works because every change is a step of 0.5, which float stores
            // exactly, so the speed lands on 0 rather than just past it.
            if (currentSpeed == 0)
            {
                bullAnimator1.SetBool("Run", false);
                bullAnimator2.SetBool("Run", false);
            }

        }
    }

    /// <summary>
    /// Runs one second after run was set. It clears run and stops the run animation only if the
    /// bull is already still; otherwise the coasting branch in Update winds the speed down.
    /// </summary>
    public void Slow()
    {
        run = false;
        if (currentSpeed == 0)
        {
            bullAnimator1.SetBool("Run", false);
            bullAnimator2.SetBool("Run", false);
        }

    }



}
