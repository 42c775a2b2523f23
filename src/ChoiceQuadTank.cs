/*
 * Offers an OctoTank button that marks the MainTank flag, requests UpgradeGun(17), clears
 * UIControl.checkChoiceGun, raises checkLevel45 and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ChoiceQuadTank : MonoBehaviour
{
    public GameObject _MainTank;
    private void Awake()
    {
        // FindGameObjectWithTag returns null when nothing carries the Player tag, and every
        // handler would then throw on _MainTank.
        _MainTank = GameObject.FindGameObjectWithTag("Player");
    }

    public void ButtonOctoTank()
    {
        _MainTank.GetComponent<MainTank>().OctoTank = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(17);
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
