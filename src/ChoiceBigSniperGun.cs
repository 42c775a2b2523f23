/*
 * A single-button weapon menu: it finds the Player-tagged tank in Awake, and its button sets
 * BigHunterSniper, upgrades the tank to gun id 20, updates the parent UIControl's flags and hides
 * the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// Single-option level-45 menu. It follows Big Sniper.
/// </summary>
public class ChoiceBigSniperGun : MonoBehaviour
{
    public GameObject _MainTank;
    private void Awake()
    {
        _MainTank = GameObject.FindGameObjectWithTag("Player");
    }

    public void ButtonBigHunterSniper()
    {
        _MainTank.GetComponent<MainTank>().BigHunterSniper = true;
        // Id 20 is GunBigHunterSniper in Scene.Guns, the gun with two muzzles.
        _MainTank.GetComponent<MainTank>().UpgradeGun(20);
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
