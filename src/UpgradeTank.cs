/*
 * Runs the stat-upgrade panel: each of the eight stat buttons raises its own counter to at most
 * 10, applies a bonus to MainTank and lights the matching pip. The spent total is the sum of the
 * counters, so at most 80, and the panel shows the points still available. Once spending reaches
 * the tank's level or 80, check is cleared to block further clicks and the panel hides itself one
 * second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeTank : MonoBehaviour
{
    public GameObject[] HealthRegen;
    public GameObject[] MaxHealth;
    public GameObject[] BodyDamage;
    public GameObject[] BulletSpeed;
    public GameObject[] BulletPenetration;
    public GameObject[] BulletDamage;
    public GameObject[] Reload;
    public GameObject[] MovementSpeed;
    public GameObject PointUpgrade;
    public GameObject MainTank;
    public float healthRegen;
    public float maxHealth;
    public float bodyDamage;
    public float bulletSpeed;
    public float bulletHealth;
    public float bulletDamage;
    public float reload;
    public float movementSpeed;
    /// <summary>
    /// Sum of the eight counters, recomputed by both calculator methods rather than kept as a
    /// running count.
    /// </summary>
    public float pointUpgrade;
    /// <summary>
    /// Cleared when points run out; set again in Awake and by UIControl when points become
    /// available.
    /// </summary>
    public bool check;
    void Awake()
    {
        MainTank = GameObject.FindGameObjectWithTag("Player");
        check = true;
    }
    public void Calculator()
    {
        pointUpgrade = healthRegen + maxHealth + bodyDamage + bulletSpeed + bulletHealth + bulletDamage + reload + movementSpeed;
        // Shows level minus spent, or 80 minus spent above level 80; e.g. level 12 with 9 spent
        // shows "+3".
        if (MainTank.GetComponent<MainTank>().level <= 80)
            PointUpgrade.GetComponent<Text>().text = "+" + (MainTank.GetComponent<MainTank>().level - pointUpgrade).ToString();
        else
            PointUpgrade.GetComponent<Text>().text = "+" + (80 - pointUpgrade).ToString();
        if (pointUpgrade >= MainTank.GetComponent<MainTank>().level || pointUpgrade == 80)
        {
            check = false;
            // The check flag blocks further clicks at once, while the panel itself is deactivated
            // one second later by DelaySetActive.
            Invoke("DelaySetActive", 1f);
        }
    }
    /// <summary>
    /// Same display update as Calculator, but never clears check or schedules hiding.
    /// </summary>
    public void CalculatorTextPoint()
    {
        pointUpgrade = healthRegen + maxHealth + bodyDamage + bulletSpeed + bulletHealth + bulletDamage + reload + movementSpeed;
        if (MainTank.GetComponent<MainTank>().level <= 80)
            PointUpgrade.GetComponent<Text>().text = "+" + (MainTank.GetComponent<MainTank>().level - pointUpgrade).ToString();
        else
            PointUpgrade.GetComponent<Text>().text = "+" + (80 - pointUpgrade).ToString();
    }
    public void decreaseHealthRegen()
    {
        if (healthRegen < 10 && check == true)
        {
            healthRegen += 1;
            Calculator();
            // Regen is set to the counter rather than added to, so MainTank.HealthRegen equals the
            // number of regen upgrades bought.
            MainTank.GetComponent<MainTank>().HealthRegen = (int)healthRegen;
            // After the increment a counter runs 1 to 10, so index counter - 1 lights pips 0 to 9
            // and each pip array needs ten entries.
            HealthRegen[(int)healthRegen - 1].SetActive(true);
        }
    }
    public void decreaseMaxHealth()
    {
        if ( maxHealth < 10 && check == true)
        {
            maxHealth += 1;
            Calculator();
            MainTank.GetComponent<MainTank>().Max_Health += 150;
            MaxHealth[(int)maxHealth - 1].SetActive(true);
        }
    }
    public void decreaseBodyDamage()
    {
        if (bodyDamage < 10 && check == true)
        {
            bodyDamage += 1;
            Calculator();
            // The bonus grows with each step: the nth upgrade adds 10n, so three upgrades add 10 +
            // 20 + 30 = 60 in total.
            MainTank.GetComponent<MainTank>().BodyDamage += System.Convert.ToInt32(10*bodyDamage);
            BodyDamage[(int)bodyDamage - 1].SetActive(true);
        }
    }
    public void decreaseBulletSpeed()
    {
        if ( bulletSpeed < 10 && check == true)
        {
            bulletSpeed += 1;
            Calculator();
            MainTank.GetComponent<MainTank>().BulletSpeed += 1;
            BulletSpeed[(int)bulletSpeed - 1].SetActive(true);
        }
    }
    public void decreaseBulletPenetration()
    {
        if (bulletHealth < 10 && check == true)
        {
            bulletHealth += 1;
            Calculator();
            MainTank.GetComponent<MainTank>().BulletHealth += 20;
            BulletPenetration[(int)bulletHealth - 1].SetActive(true);
        }
    }
    public void decreaseBulletDamage()
    {
        if ( bulletDamage < 10 && check == true)
        {
            bulletDamage += 1;
            Calculator();
            MainTank.GetComponent<MainTank>().BulletDamage += 10;
            BulletDamage[(int)bulletDamage - 1].SetActive(true);
        }
    }
    public void decreaseReload()
    {
        if (reload < 10 && check == true)
        {
            reload += 1;
            Calculator();
            // Ten upgrades lower Reload by 0.25 in all.
            MainTank.GetComponent<MainTank>().Reload -= .025f;
            Reload[(int)reload - 1].SetActive(true);
        }
    }
    public void decreaseMovementSpeed()
    {
        if (movementSpeed < 10 && check == true)
        {
            movementSpeed += 1;
            Calculator();
            MainTank.GetComponent<MainTank>().MovementSpeed += 0.5f;
            MovementSpeed[(int)movementSpeed - 1].SetActive(true);
        }
    }
    public void DelaySetActive()
    {
        gameObject.SetActive(false);
    }
}
