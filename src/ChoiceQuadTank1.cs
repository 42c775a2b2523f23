/*
 * Provides one button that sets OctoTank on the MainTank, passes id 25 to UpgradeGun, clears
 * UIControl.checkChoiceGun, sets checkLevel45 and deactivates this object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ChoiceQuadTank1 : MonoBehaviour
{
    public GameObject _MainTank;
    private void Awake()
    {
        _MainTank = GameObject.FindGameObjectWithTag("Player");
    }

    public void ButtonOctoTank()
    {
        _MainTank.GetComponent<MainTank>().OctoTank = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(25);
        GetComponentInParent<UIControl>().checkChoiceGun = false;
        GetComponentInParent<UIControl>().checkLevel45 = true;
        ButtonOff();
    }

    public void ButtonOff()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Reactivating the panel does not reset any MainTank or UIControl flag set by an earlier
    /// choice.
    /// </summary>
    public void ButtonOn()
    {
        gameObject.SetActive(true);
    }
}
