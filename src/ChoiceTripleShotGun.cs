/*
 * Offers Triplet (id 15) and PentaShot (id 16). Whichever is clicked sets its flag on the
 * Player-tagged MainTank, calls UpgradeGun, clears UIControl.checkChoiceGun, sets checkLevel45 and
 * deactivates the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ChoiceTripleShotGun : MonoBehaviour
{
    public GameObject _MainTank;
    private void Awake()
    {
        _MainTank = GameObject.FindGameObjectWithTag("Player");
    }

    public void ButtonTriplet()
    {
        _MainTank.GetComponent<MainTank>().Triplet = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(15);
        GetComponentInParent<UIControl>().checkChoiceGun = false;
        GetComponentInParent<UIControl>().checkLevel45 = true;
        ButtonOff();
    }

    public void ButtonPentaShot()
    {
        _MainTank.GetComponent<MainTank>().PentaShot = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(16);
        GetComponentInParent<UIControl>().checkChoiceGun = false;
        GetComponentInParent<UIControl>().checkLevel45 = true;
        ButtonOff();
    }

    public void ButtonOff()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// ButtonOn can show the panel again, and the flags set by an earlier click stay set.
    /// </summary>
    public void ButtonOn()
    {
        gameObject.SetActive(true);
    }
}
