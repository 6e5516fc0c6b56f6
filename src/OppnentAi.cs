/*
 * Reacts to the opponent entering tagged trigger zones. Reaching pointC first, while raceEnd is
 * still false, means the player lost. In that case it shows the lose panel and an ad unless
 * "noads" is set, zeroes the race coins, saves the coin total and sets raceEnd. At pointC the
 * opponent also walks at speed 2 through SetSpeed, which Movement reads every frame. At pointD it
 * disables Movement on the spawned opponent and switches both animators to "Pawl".
 */
using UnityEngine;

public class OppnentAi : MonoBehaviour
{
    public Animator oppnent1AI;
    public Animator oppnent2AI;
    public float maxSpeed;
    public bool oppnentReady;

    private static OppnentAi instance;
    public static OppnentAi Instance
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

    }


    void Update()
    {
    }

    void OnTriggerEnter(Collider obj)
    {
        // The tag must match exactly, including the space, unlike the "pointC" and "pointD" tags.
        if (obj.gameObject.tag == "point b")
        {
            oppnentReady = true;
            Debug.Log(GameManager.Instance.player);
        }
        if (obj.gameObject.tag == "pointC")
        {

            // The raceEnd check keeps the loss handling from running once the race is already
            // decided, for example after the player finished first.
            if (!GameManager.Instance.raceEnd)
            {
                Menu.Instance.tutorial.SetActive(false);
                EndPoint.Instance.LosePanel.SetActive(true);
                if (PlayerPrefs.GetInt("noads", 0) == 0)
                {
                    AdsManager.Instance.ShowUnityAdmobHeyzap();
                }
                GameManager.Instance.coins = 0;
                GameManager.Instance.UpdateCoins();
                GameManager.Instance.loseCoinsText.text = "" + GameManager.Instance.coins;
                PlayerPrefs.SetInt("Coins", GameManager.Instance.totalCoins);
                GameManager.Instance.raceEnd = true;
            }
            oppnent1AI.SetBool("Walk", true);
            oppnent2AI.SetBool("Walk", true);
            GameManager.Instance.racestart = false;
            oppnent1AI.SetBool("Run", false);
            oppnent2AI.SetBool("Run", false);
            SetSpeed(2);
        }
        if (obj.gameObject.tag == "pointD")
        {
            OpponentSpawnr.Instance.oppnent.GetComponent<Movement>().enabled = false;
            oppnent1AI.SetBool("Pawl", true);
            oppnent1AI.SetBool("Walk", false);
            oppnent2AI.SetBool("Pawl", true);
            oppnent2AI.SetBool("Walk", false);
        }
    }

    /// <summary>
    /// Movement reads maxSpeed on every frame, so the value set here takes effect on the opponent's
    /// next frame.
    /// </summary>
    public void SetSpeed(float speed)
    {

        maxSpeed = speed;
    }
}
