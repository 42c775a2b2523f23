using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Lists the enemies, credits a kill's points to the tank with the killer's id, replaces dead
/// enemies and feeds the scoreboard.
/// </summary>
public class GameManager : MonoBehaviour
{
    public GameObject EnemyPrefab;
    public List<string> NameEnemy;
    public List<GameObject> ListEnemy = new List<GameObject>();
    private int nextIDEnemy = 1;
    private string namePlayer;

    void Start()
    {
        // The starting enemies are spawned and listed as replacements are, each with its own id.
        foreach (string name in NameEnemy)
        {
            AddMoreEnemy(name);
        }
        UpdateScore();
    }

    void Update()
    {
        // StartPlay renames the tank after Start, so the scoreboard follows the name it plays with.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null && player.transform.name != namePlayer)
            UpdateScore();
    }

    /// <summary>
    /// The player's id is MainTank.IDPlayer; an enemy's is its IDEnemy. An id that no longer
    /// lives is ignored.
    /// </summary>
    public void AddPoint(int point, int id)
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null && player.GetComponent<MainTank>().IDPlayer == id)
        {
            player.GetComponent<MainTank>().AddPoint(point);
        }
        else
        {
            GameObject killer = ListEnemy.Find(e => e.GetComponent<Enemy>().IDEnemy == id);
            if (killer == null)
                return;
            Enemy enemy = killer.GetComponent<Enemy>();
            enemy.TotalPoint += point;
            while (CheckLevel(enemy.level, enemy.TotalPoint))
            {
                enemy.level = enemy.level + 1;
            }
            enemy.ShowTextPoint();
        }
        UpdateScore();
    }

    /// <summary>
    /// Whether TotalPoint reaches the next level, by the thresholds of MainTank.CheckLevel.
    /// </summary>
    public static bool CheckLevel(int _level, int _totalPoint)
    {
        if (_level == 0)
            return _totalPoint >= 10;
        if (_totalPoint >= (10 + 7 * Mathf.Pow(_level + 1, 2)) && _totalPoint >= 38 && _totalPoint < 1585)
            return true;
        if (_totalPoint >= 1585 && _totalPoint >= (35 * Mathf.Pow(_level + 1, 2) - 6290) && _totalPoint < 25210)
            return true;
        if (_totalPoint >= 25210 && _totalPoint >= (111 * Mathf.Pow(_level + 1, 2) - 74690) && _totalPoint < 150085)
            return true;
        return _totalPoint >= 150085 && _totalPoint >= (387 * Mathf.Pow(_level + 1, 2) - 633590);
    }

    public void RemoveEnemy(int id)
    {
        ListEnemy.RemoveAll(e => e.GetComponent<Enemy>().IDEnemy == id);
        UpdateScore();
    }

    /// <summary>
    /// Spawns a replacement at a random point of the map, where MainTank spawns too.
    /// </summary>
    public void AddMoreEnemy(string name)
    {
        Vector3 position = new Vector3(Random.Range(15f, 185f), Random.Range(8f, 192f), 0f);
        GameObject enemy = Instantiate(EnemyPrefab, position, Quaternion.identity);
        enemy.transform.name = name;
        enemy.GetComponent<Enemy>().IDEnemy = nextIDEnemy;
        nextIDEnemy = nextIDEnemy + 1;
        ListEnemy.Add(enemy);
    }

    /// <summary>
    /// The top five of the player and the listed enemies, highest first.
    /// </summary>
    void UpdateScore()
    {
        List<KeyValuePair<string, int>> scores = new List<KeyValuePair<string, int>>();
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            namePlayer = player.transform.name;
            scores.Add(new KeyValuePair<string, int>(namePlayer, player.GetComponent<MainTank>().TotalPoint));
        }
        foreach (GameObject enemy in ListEnemy)
        {
            scores.Add(new KeyValuePair<string, int>(enemy.transform.name, enemy.GetComponent<Enemy>().TotalPoint));
        }
        UIControl.instance.UpdateScore(scores.OrderByDescending(s => s.Value).Take(5).ToList());
    }
}
