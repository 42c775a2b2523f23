/*
 * Offers DoubleSniper (id 8) and BigSniper (id 9). Each handler sets its MainTank flag, calls
 * UpgradeGun, clears UIControl.checkChoiceGun, sets checkLevel30 and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ChoiceSniperGun : MonoBehaviour
{
    public GameObject _MainTank;
    private void Awake()
    {
        _MainTank = GameObject.FindGameObjectWithTag("Player");
    }

    public void ButtonDoubleSniper()
    {
        _MainTank.GetComponent<MainTank>().DoubleSniper = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(8);
        GetComponentInParent<UIControl>().checkChoiceGun = false;
        GetComponentInParent<UIControl>().checkLevel30 = true;
        ButtonOff();
    }

    public void ButtonBigSniper()
    {
        // GetComponent<MainTank> is called twice per handler, and if the Player object has no
        // MainTank, the first call returns null and this assignment throws.
        _MainTank.GetComponent<MainTank>().BigSniper = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(9);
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
