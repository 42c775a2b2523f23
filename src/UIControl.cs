/*
 * Watches the player tank's level every frame to open panels: the stat-upgrade panel while unspent
 * upgrade points remain, and a weapon-choice panel at levels 15, 30 and 45, picked from the branch
 * flags set on MainTank. Opening a choice panel sets checkChoiceGun and hides the upgrade panel,
 * which then stays closed until checkChoiceGun is false again. It also writes the top five scores
 * into text fields and hides the level bar once the tank is gone, including after it is destroyed,
 * since a destroyed Unity object compares equal to null.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIControl : MonoBehaviour
{
    public GameObject gameManager;
    public GameObject mainTank;
    public List<Text> txtScores;
    /// <summary>
    /// Set in Awake, so if several instances exist the last one to wake is the one stored.
    /// </summary>
    public static UIControl instance;
    public GameObject ChoiceGun;
    public GameObject Twin, Sniper, ManicheGun, Flank;
    public GameObject TripleShot, QuadTank, TwinFlank;
    public GameObject QuadTank1, TwinFlank1;
    public GameObject DoubleSniper, BigSniper;
    public GameObject Destroyer;
    public GameObject TriAngle;
    public GameObject LevelPlayer;
    public GameObject UpgradeTank;
    /// <summary>
    /// This class only sets checkChoiceGun to true and only reads the three level flags; unless the
    /// matching checkLevel flag is set once a choice is made, the same panel is activated again
    /// every frame.
    /// </summary>
    public bool checkChoiceGun, checkLevel15, checkLevel30, checkLevel45;
    void Awake()
    {

        instance = this;
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
        mainTank = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // pointUpgrade is the number of points already spent, so points are unspent while it is
        // below the tank's level and below the 80-point cap; e.g. level 7 with 5 spent opens the
        // panel, and check is set so its buttons accept clicks.
        if (checkChoiceGun == false && mainTank != null)
        {
            if (UpgradeTank.GetComponent<UpgradeTank>().pointUpgrade < mainTank.GetComponent<MainTank>().level && UpgradeTank.GetComponent<UpgradeTank>().pointUpgrade < 80)
            {
                UpgradeTank.SetActive(true);
                UpgradeTank.GetComponent<UpgradeTank>().check = true;
            }
        }
        // The tiers form an else-if chain checked in order, so a tank already at level 30 with
        // checkLevel15 still false gets the level-15 panel first, and each higher tier opens only
        // after the lower tier's flag is set.
        if(mainTank != null)
        {
            // level 15 choice 2 Gun.
            if (mainTank.GetComponent<MainTank>().level >= 15 && checkLevel15 == false)
            {
                ChoiceGun.SetActive(true);
                checkChoiceGun = true;
                UpgradeTank.SetActive(false);
            }
            // level 30 choice 4 guns.
            else if (mainTank.GetComponent<MainTank>().level >= 30 && checkLevel15 == true && checkLevel30 == false)
            {
                // The level-30 panel follows the level-15 branch flag; if several are true the
                // first in this order wins: Twin, Sniper, MachineGun, FlankGuard.
                if (mainTank.GetComponent<MainTank>().Twin == true)
                {
                    Twin.SetActive(true);
                    checkChoiceGun = true;
                    UpgradeTank.SetActive(false);
                }
                else if (mainTank.GetComponent<MainTank>().Sniper == true)
                {
                    Sniper.SetActive(true);
                    checkChoiceGun = true;
                    UpgradeTank.SetActive(false);
                }
                else if (mainTank.GetComponent<MainTank>().MachineGun == true)
                {
                    ManicheGun.SetActive(true);
                    checkChoiceGun = true;
                    UpgradeTank.SetActive(false);
                }
                else if (mainTank.GetComponent<MainTank>().FlankGuard == true)
                {
                    Flank.SetActive(true);
                    checkChoiceGun = true;
                    UpgradeTank.SetActive(false);
                }
            }

            else if (mainTank.GetComponent<MainTank>().level >= 45 && checkLevel30 == true && checkLevel45 == false)
            {
                // At level 45 the branch flag picks the group and a second flag picks the panel;
                // QuadTank and TwinFlank occur under both Twin and FlankGuard, so the FlankGuard
                // case uses its own panel objects.
                if (mainTank.GetComponent<MainTank>().Twin == true)
                {
                    if (mainTank.GetComponent<MainTank>().TripleShot == true)
                    {
                        TripleShot.SetActive(true);
                        checkChoiceGun = true;
                        UpgradeTank.SetActive(false);
                    }
                    else if (mainTank.GetComponent<MainTank>().QuadTank)
                    {
                        QuadTank.SetActive(true);
                        checkChoiceGun = true;
                        UpgradeTank.SetActive(false);
                    }
                    else if (mainTank.GetComponent<MainTank>().TwinFlank == true)
                    {
                        TwinFlank.SetActive(true);
                        checkChoiceGun = true;
                        UpgradeTank.SetActive(false);
                    }
                }
                else if (mainTank.GetComponent<MainTank>().Sniper == true)
                {
                    if (mainTank.GetComponent<MainTank>().DoubleSniper == true)
                    {
                        DoubleSniper.SetActive(true);
                        checkChoiceGun = true;
                        UpgradeTank.SetActive(false);
                    }
                    else if (mainTank.GetComponent<MainTank>().BigSniper == true)
                    {
                        BigSniper.SetActive(true);
                        checkChoiceGun = true;
                        UpgradeTank.SetActive(false);
                    }
                }
                else if (mainTank.GetComponent<MainTank>().MachineGun == true && mainTank.GetComponent<MainTank>().Gunner == false)
                {
                    // This group is entered only when Gunner is false, and then only Destroyer has
                    // a panel.
                    if (mainTank.GetComponent<MainTank>().Destroyer == true)
                    {
                        Destroyer.SetActive(true);
                        checkChoiceGun = true;
                        UpgradeTank.SetActive(false);
                    }
                }

                else if (mainTank.GetComponent<MainTank>().FlankGuard == true)
                {
                    if (mainTank.GetComponent<MainTank>().TriAngle == true)
                    {
                        TriAngle.SetActive(true);
                        checkChoiceGun = true;
                        UpgradeTank.SetActive(false);
                    }
                    else if (mainTank.GetComponent<MainTank>().QuadTank == true)
                    {
                        QuadTank1.SetActive(true);
                        checkChoiceGun = true;
                        UpgradeTank.SetActive(false);
                    }
                    else if (mainTank.GetComponent<MainTank>().TwinFlank == true)
                    {
                        TwinFlank1.SetActive(true);
                        checkChoiceGun = true;
                        UpgradeTank.SetActive(false);
                    }
                }
            }
        }
        else
            LevelPlayer.SetActive(false);
    }
    /// <summary>
    /// Writes "name: score" into the first five text fields, e.g. the pair ("Red", 120) shows as
    /// "Red: 120"; both enemies and txtScores need at least five entries or indexing throws.
    /// </summary>
    public void UpdateScore(List<KeyValuePair<string, int>> enemies)
    {
        for (int i = 0; i < 5; i++)
        {
            txtScores[i].text = enemies[i].Key + ": " + enemies[i].Value;
        }

    }


}
