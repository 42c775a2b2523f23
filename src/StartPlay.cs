/*
 * Drives the start menu: on wake it shows the saved best score and name; Play names the
 * player-tagged tank and shows a loading screen; two seconds later DelayLoading switches on the
 * tank's first two children, its scripts and collider, and the in-game UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartPlay : MonoBehaviour
{
    public GameObject Tank;
    public GameObject TextName;
    public GameObject JoystickLeft;
    public GameObject JoystickRight;
    public GameObject ListPoint;
    public GameObject LevelPlayer;
    public GameObject Loading;
    public GameObject BestScore;
    public GameObject InputFail;
    // Use this for initialization
    void Awake()
    {
        Tank = GameObject.FindGameObjectWithTag("Player");
        // The best score is stored as an int under a key equal to the saved name, so each name
        // keeps its own score; a missing key reads as 0.
        BestScore.GetComponent<Text>().text = "BestScore: " + PlayerPrefs.GetInt(PlayerPrefs.GetString("name")).ToString();
        if (PlayerPrefs.GetString("name") != null)
            InputFail.GetComponent<InputField>().text = PlayerPrefs.GetString("name");
    }
    public void Play()
    {
        if (!string.IsNullOrEmpty(TextName.GetComponent<Text>().text))
        {
            Tank.transform.name = TextName.GetComponent<Text>().text;
        }
        else
            Tank.transform.name = "DrateVio";

        // Scheduled before this menu object is deactivated; DelayLoading hides the loading screen
        // again, so it stays up for these 2 seconds.
        Invoke("DelayLoading", 2.0f);
        Loading.SetActive(true);
        this.gameObject.SetActive(false);
    }

    public void DelayLoading()
    {
        Tank.transform.GetChild(0).gameObject.SetActive(true);
        Tank.transform.GetChild(1).gameObject.SetActive(true);
        Tank.GetComponent<MainTank>().enabled = true;
        Tank.GetComponent<HealthPlayer>().enabled = true;
        Tank.GetComponent<CircleCollider2D>().enabled = true;
        JoystickLeft.SetActive(true);
        JoystickRight.SetActive(true);
        ListPoint.SetActive(true);
        LevelPlayer.SetActive(true);
        Loading.SetActive(false);
    }
    public void Rate()
    {
        Application.OpenURL("market://details?id=com.dratevio.tank.io");
    }
}
