using UnityEngine;

/// <summary>
/// Health bar of an enemy or an item. On an enemy it sits on the child collider tagged "Health",
/// the enemy's hit box; on an item it sits beside Item.
/// </summary>
public class Health : MonoBehaviour
{
    public GameObject GreenBar;
    Quaternion rotation = Quaternion.identity;
    Enemy enemy;
    Item item;
    float maxHealthItem;

    void Awake()
    {
        enemy = GetComponentInParent<Enemy>();
        item = GetComponent<Item>();
        if (item != null)
            maxHealthItem = item.CurrentHealth;
    }

    /// <summary>
    /// Keeps the bar upright with the rotation stored by PositionStart, as UIHealth does.
    /// </summary>
    void LateUpdate()
    {
        transform.rotation = rotation;
    }

    public void PositionStart()
    {
        rotation = transform.rotation;
    }

    /// <summary>
    /// A bullet of another owner hits the enemy: it turns on its shooter, and a hit that takes its
    /// health to zero or below credits the shooter with the kill.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (enemy == null || (collider.tag != "FirePlayer" && collider.tag != "FireEnemy"))
            return;
        FireTank fire = collider.GetComponent<FireTank>();
        if (fire.IDFire == enemy.IDEnemy || enemy.CurrentHealth <= 0)
            return;
        enemy.CurrentHealth -= fire.Damage;
        enemy.MinusHealth();
        if (collider.tag == "FirePlayer")
            enemy.BeMaintankFire(GameObject.FindGameObjectWithTag("Player"));
        else
            enemy.BeEnemyFire(enemy.gameManager.GetComponent<GameManager>().ListEnemy.Find(e => e.GetComponent<Enemy>().IDEnemy == fire.IDFire));
        if (enemy.CurrentHealth <= 0)
            enemy.AddPointEnemy(fire.IDFire);
    }

    public void decreaseHealth()
    {
        if (enemy != null)
            SetHealthBar(enemy.CurrentHealth / enemy.Maxhealth);
        else
            SetHealthBar(item.CurrentHealth / maxHealthItem);
    }

    public void decreaseHealthEnemyAuto()
    {
        decreaseHealth();
    }

    /// <summary>
    /// A ram's damage, taken off the owner's health.
    /// </summary>
    public void decreaseHealthBodyEnemy(int damage)
    {
        if (enemy != null)
            enemy.CurrentHealth -= damage;
        else
            item.CurrentHealth -= damage;
        decreaseHealth();
    }

    public void Visible()
    {
        enabled = true;
        GetComponent<Collider2D>().enabled = true;
    }

    public void Invisible()
    {
        enabled = false;
        GetComponent<Collider2D>().enabled = false;
    }

    /// <summary>
    /// Only the x scale changes, and a negative health shows an empty bar.
    /// </summary>
    void SetHealthBar(float health)
    {
        GreenBar.transform.localScale = new Vector3(Mathf.Max(health, 0f), GreenBar.transform.localScale.y, GreenBar.transform.localScale.z);
    }
}
