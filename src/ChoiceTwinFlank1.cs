/*
 * Offers OctoTank and TripleTwin upgrades with UpgradeGun ids 25 and 26. Either button sets its
 * flag on the Player-tagged MainTank, clears UIControl.checkChoiceGun, sets checkLevel45 and hides
 * this panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ChoiceTwinFlank1 : MonoBehaviour
{
    public GameObject _MainTank;
    private void Awake()
    {
        // Awake runs once, on first activation, so the tag lookup is not repeated when ButtonOn
        // shows the panel again.
        _MainTank = GameObject.FindGameObjectWithTag("Player");
    }

    public void ButtonOctoTank()
    {
        // Sets OctoTank, which MainTankFire reads under FlankGuard and TwinFlank, with upgrade id 25.
        _MainTank.GetComponent<MainTank>().OctoTank = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(25);
        GetComponentInParent<UIControl>().checkChoiceGun = false;
        GetComponentInParent<UIControl>().checkLevel45 = true;
        ButtonOff();
    }

    public void ButtonTripleTwin()
    {
        _MainTank.GetComponent<MainTank>().TripleTwin = true;
        // Sets TripleTwin, with upgrade id 26.
        _MainTank.GetComponent<MainTank>().UpgradeGun(26);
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
