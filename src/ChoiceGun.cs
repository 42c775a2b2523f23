/*
 * Offers four upgrades, Twin, Sniper, MachineGun and FlankGuard, with UpgradeGun ids 1 to 4. Each
 * handler marks its flag on the MainTank behind the Player tag, clears UIControl.checkChoiceGun
 * and sets checkLevel15 before hiding the panel. The panel object itself is toggled by ButtonOff
 * and ButtonOn.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChoiceGun : MonoBehaviour
{
    public GameObject _MainTank;
    private void Awake()
    {
        _MainTank = GameObject.FindGameObjectWithTag("Player");
    }

    public void ButtonTwin()
    {
        _MainTank.GetComponent<MainTank>().Twin = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(1);
        GetComponentInParent<UIControl>().checkChoiceGun = false;
        GetComponentInParent<UIControl>().checkLevel15 = true;
        ButtonOff();
    }

    public void ButtonSniper()
    {
        _MainTank.GetComponent<MainTank>().Sniper = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(2);
        GetComponentInParent<UIControl>().checkChoiceGun = false;
        GetComponentInParent<UIControl>().checkLevel15 = true;
        ButtonOff();
    }

    public void ButtonManicheGun()
    {
        _MainTank.GetComponent<MainTank>().MachineGun = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(3);
        GetComponentInParent<UIControl>().checkChoiceGun = false;
        GetComponentInParent<UIControl>().checkLevel15 = true;
        ButtonOff();
    }
    
    public void ButtonFlankGuard()
    {
        _MainTank.GetComponent<MainTank>().FlankGuard = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(4);
        GetComponentInParent<UIControl>().checkChoiceGun = false;
        GetComponentInParent<UIControl>().checkLevel15 = true;
        ButtonOff();
    }

    /// <summary>
    /// Deactivating the object also disables its buttons, so no second choice can be made until
    /// ButtonOn reactivates it.
    /// </summary>
    public void ButtonOff()
    {
        gameObject.SetActive(false);
    }

    public void ButtonOn()
    {
        gameObject.SetActive(true);
    }
}
