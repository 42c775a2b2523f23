/*
 * Gives three upgrade buttons that each set one MainTank flag (TriAngle, QuadTank or TwinFlank)
 * and pass ids 12, 13 or 14 to UpgradeGun. Every handler then clears UIControl.checkChoiceGun,
 * sets checkLevel30 and deactivates this panel, so one choice is taken each time it is shown, and
 * ButtonOn shows it again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ChoiceFlankGun : MonoBehaviour
{
    public GameObject _MainTank;
    private void Awake()
    {
        _MainTank = GameObject.FindGameObjectWithTag("Player");
    }

    public void ButtonTriAngle()
    {
        _MainTank.GetComponent<MainTank>().TriAngle = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(12);
        // GetComponentInParent searches this object and then its ancestors, so the panel must sit
        // beneath the object holding UIControl.
        GetComponentInParent<UIControl>().checkChoiceGun = false;
        GetComponentInParent<UIControl>().checkLevel30 = true;
        ButtonOff();
    }

    public void ButtonQuadTank()
    {
        _MainTank.GetComponent<MainTank>().QuadTank = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(13);
        GetComponentInParent<UIControl>().checkChoiceGun = false;
        GetComponentInParent<UIControl>().checkLevel30 = true;
        ButtonOff();
    }

    public void ButtonTwinFlank()
    {
        _MainTank.GetComponent<MainTank>().TwinFlank = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(14);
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
