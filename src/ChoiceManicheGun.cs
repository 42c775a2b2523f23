/*
 * Presents two upgrades, Destroyer (id 10) and Gunner (id 11). Each sets its MainTank flag, calls
 * UpgradeGun, clears UIControl.checkChoiceGun, sets checkLevel30 and hides this panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ChoiceManicheGun : MonoBehaviour
{
    public GameObject _MainTank;
    private void Awake()
    {
        _MainTank = GameObject.FindGameObjectWithTag("Player");
    }

    public void ButtonDestroyer()
    {
        _MainTank.GetComponent<MainTank>().Destroyer = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(10);
        // Both UIControl flags are written after UpgradeGun returns, so an exception in UpgradeGun
        // leaves the panel shown and UIControl unchanged.
        GetComponentInParent<UIControl>().checkChoiceGun = false;
        GetComponentInParent<UIControl>().checkLevel30 = true;
        ButtonOff();
    }

    public void ButtonGunner()
    {
        _MainTank.GetComponent<MainTank>().Gunner = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(11);
        GetComponentInParent<UIControl>().checkChoiceGun = false;
        GetComponentInParent<UIControl>().checkLevel30 = true;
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
