using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// This menu sets only checkChoiceGun. No level tier flag is changed here.
/// </summary>
public class ChoiceOctoTankGun : MonoBehaviour
{
    public GameObject _MainTank;
    private void Awake()
    {
        // Runs on first activation, and a missing Player tag breaks the button.
        _MainTank = GameObject.FindGameObjectWithTag("Player");
    }

    public void ButtonOctoTank()
    {
        _MainTank.GetComponent<MainTank>().OctoTank = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(17);
        GetComponentInParent<UIControl>().checkChoiceGun = false;
        // No checkLevel flag is set, so a tier check in UIControl may still see this tier as open.
        ButtonOff();
    }

    public void ButtonOff()
    {
        gameObject.SetActive(false);
    }

    public void ButtonOn()
    {
        gameObject.SetActive(true);
    }
}
