/*
 * Offers two upgrade buttons: each handler sets its flag on the MainTank found by the Player tag,
 * calls UpgradeGun with a fixed id (21 or 22), clears UIControl.checkChoiceGun, sets checkLevel45
 * and then hides this panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ChoiceDestroyerGun : MonoBehaviour
{
    public GameObject _MainTank;
    private void Awake()
    {
        _MainTank = GameObject.FindGameObjectWithTag("Player");
    }

    public void ButtonDestroyer3()
    {
        // MainTank is fetched again on each line, and if no object carries the Player tag,
        // _MainTank is null and this line throws.
        _MainTank.GetComponent<MainTank>().Destroyer3 = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(21);
        GetComponentInParent<UIControl>().checkChoiceGun = false;
        GetComponentInParent<UIControl>().checkLevel45 = true;
        ButtonOff();
    }

    public void ButtonDestroyer4()
    {
        _MainTank.GetComponent<MainTank>().Destroyer4 = true;
        _MainTank.GetComponent<MainTank>().UpgradeGun(22);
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
