/*
 * Holds one button that sets OctoTank on the Player-tagged MainTank, calls UpgradeGun(17), clears
 * UIControl.checkChoiceGun, sets checkLevel45 and hides itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ChoiceOctoTankGun : MonoBehaviour
{
    public GameObject _MainTank;
    /// <summary>
    /// _MainTank is public, but Awake overwrites any Inspector value with the tag lookup.
    /// </summary>
    private void Awake()
    {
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
