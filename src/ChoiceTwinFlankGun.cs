/*
 * Offers OctoTank (id 17) and TripleTwin (id 18). Each handler sets the flag on the MainTank found
 * by the Player tag, calls UpgradeGun, clears UIControl.checkChoiceGun, sets checkLevel45 and
 * hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ChoiceTwinFlankGun : MonoBehaviour
{
    public GameObject _MainTank;
    private void Awake()
    {
        _MainTank = GameObject.FindGameObjectWithTag("Player");
    }

    public void ButtonOctoTank()
    {
        _MainTank.GetComponent<MainTank>().OctoTank = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(17);
        // UIControl is fetched from this object or its ancestors on each line, so the panel must
        // stay beneath it.
        GetComponentInParent<UIControl>().checkChoiceGun = false;
        GetComponentInParent<UIControl>().checkLevel45 = true;
        ButtonOff();
    }

    public void ButtonTripleTwin()
    {
        _MainTank.GetComponent<MainTank>().TripleTwin = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(18);
        GetComponentInParent<UIControl>().checkChoiceGun = false;
        GetComponentInParent<UIControl>().checkLevel45 = true;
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
