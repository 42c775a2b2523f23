/*
 * Shows a single upgrade button: ButtonTripleSniper sets TripleSniper on the Player-tagged
 * MainTank, calls UpgradeGun(19), clears UIControl.checkChoiceGun, raises checkLevel45 and hides
 * this panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ChoiceDoubleSniperGun : MonoBehaviour
{
    public GameObject _MainTank;
    /// <summary>
    /// Unity runs Awake when the object first becomes active, so _MainTank is set before any button
    /// on this panel can be clicked.
    /// </summary>
    private void Awake()
    {
        _MainTank = GameObject.FindGameObjectWithTag("Player");
    }

    public void ButtonTripleSniper()
    {
        _MainTank.GetComponent<MainTank>().TripleSniper = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(19);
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
