/*
 * Offers TripleShot, QuadTank and TwinFlank, with UpgradeGun ids 5, 6 and 7. Each handler sets its
 * flag on the Player-tagged MainTank, calls UpgradeGun, clears UIControl.checkChoiceGun and sets
 * checkLevel30, then hides this panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ChoiceTwinGun : MonoBehaviour
{
    public GameObject _MainTank;
    private void Awake()
    {
        _MainTank = GameObject.FindGameObjectWithTag("Player");
    }

    public void ButtonTripleShot()
    {
        // The flag is set before UpgradeGun runs, so UpgradeGun can already see TripleShot as
        // true.
        _MainTank.GetComponent<MainTank>().TripleShot = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(5);
        GetComponentInParent<UIControl>().checkChoiceGun = false;
        GetComponentInParent<UIControl>().checkLevel30 = true;
        ButtonOff();
    }

    public void ButtonQuadTank()
    {
        _MainTank.GetComponent<MainTank>().QuadTank = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(6);
        GetComponentInParent<UIControl>().checkChoiceGun = false;
        GetComponentInParent<UIControl>().checkLevel30 = true;
        ButtonOff();
    }

    public void ButtonTwinFlank()
    {
        _MainTank.GetComponent<MainTank>().TwinFlank = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(7);
        GetComponentInParent<UIControl>().checkChoiceGun = false;
        GetComponentInParent<UIControl>().checkLevel30 = true;
        ButtonOff();
    }

    public void ButtonOff()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Reactivating shows the same three buttons again and resets no flags.
    /// </summary>
    public void ButtonOn()
    {
        gameObject.SetActive(true);
    }
}
