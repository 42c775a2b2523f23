/*
 * Presents Fighter (id 23) and Booster (id 24) as upgrade buttons. Each sets its MainTank flag and
 * calls UpgradeGun, then clears UIControl.checkChoiceGun, sets checkLevel45 and hides this panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ChoiceTriAngleGun : MonoBehaviour
{
    public GameObject _MainTank;
    private void Awake()
    {
        _MainTank = GameObject.FindGameObjectWithTag("Player");
    }

    public void ButtonFighter()
    {
        _MainTank.GetComponent<MainTank>().Fighter = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(23);
        GetComponentInParent<UIControl>().checkChoiceGun = false;
        GetComponentInParent<UIControl>().checkLevel45 = true;
        ButtonOff();
    }

    /// <summary>
    /// Follows the same steps as ButtonFighter; only the flag and the id 24 differ.
    /// </summary>
    public void ButtonBooster()
    {
        _MainTank.GetComponent<MainTank>().Booster = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(24);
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
