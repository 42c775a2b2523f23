/*
 * Draws the experience bar by setting greenBar's x scale to the fraction of the current level
 * already earned, and prints the level number.
 */
using UnityEngine;
using UnityEngine.UI;
public class UILevelPlayer : MonoBehaviour
{
    public GameObject greenBar;
    public GameObject mainTank;
    public GameObject TextLevel;
    public float CurrentPoint;
    public float MaxPoint;
    public int rate;
    void Awake()
    {
        mainTank = GameObject.FindGameObjectWithTag("Player");
        MaxPoint = 10;
    }
    public void decreasePoint(int _totalPoint, int _level)
    {
        if (_totalPoint < 10)
        {
            CurrentPoint = _totalPoint;
            MaxPoint = 10;
        }
        else if (_totalPoint >= 10 && _totalPoint < 1585)
        {
            // For level L in this tier the level starts at 10 + 7L² points and is 14L + 7 wide,
            // exactly the gap to 10 + 7(L+1)²; e.g. level 2 at 50 points gives 50 - 38 = 12 of 35,
            // a bar at about 0.34.
            CurrentPoint = _totalPoint - (10 + 7 * Mathf.Pow(_level, 2f));
            MaxPoint = 14 * _level + 7;
        }
        else if (_totalPoint >= 1585 && _totalPoint < 25210)
        {
            // Each tier boundary equals the previous tier's start formula at levels 15, 30 and 45
            // (1585, 25210 and 150085), so the bar stays continuous across tiers.
            CurrentPoint = _totalPoint - ((35 * Mathf.Pow(_level, 2f) - 6290));
            MaxPoint = 70 * _level + 35;
        }
        else if (_totalPoint >= 25210 && _totalPoint < 150085)
        {
            CurrentPoint = _totalPoint - (111 * Mathf.Pow(_level, 2f) - 74690);
            MaxPoint = 222 * _level + 111;
        }
        else if (_totalPoint >= 150085)
        {
            CurrentPoint = _totalPoint - (387 * Mathf.Pow(_level, 2f) - 633590);
            MaxPoint = 774 * _level + 387;
        }
        if (CurrentPoint < 0f)
            CurrentPoint = 0f;
        SetLevelBar(CurrentPoint / MaxPoint);
    }

    public void SetLevelBar(float progress)
    {
        greenBar.transform.localScale = new Vector3(progress, greenBar.transform.localScale.y, greenBar.transform.localScale.z);
    }
    public void ShowLevel(int _level)
    {
        TextLevel.GetComponent<Text>().text = "level " + _level;
    }
}
