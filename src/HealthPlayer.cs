using System.Collections;
using UnityEngine;

/// <summary>
/// The player's side of hits and rams: enemy bullets and rams take health off MainTank, the bar
/// follows, a rammed tank is pushed away for half a second, and the player's own rams hurt and
/// push what they hit.
/// </summary>
public class HealthPlayer : MonoBehaviour
{
    public Vector2 _directionCollider;
    public bool checkAddForceCollider;
    public int BeBodyForce;
    public int BodyForce;

    /// <summary>
    /// Knockback, as Enemy.AddForceEnemy does. MainTank stops steering while the flag is set.
    /// </summary>
    void FixedUpdate()
    {
        if (checkAddForceCollider)
        {
            GetComponent<Rigidbody2D>().AddForce(1 / _directionCollider.magnitude * _directionCollider * Time.deltaTime * BeBodyForce, ForceMode2D.Impulse);
            StartCoroutine("WaitForCheckTimeAddForce");
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        MainTank mainTank = GetComponent<MainTank>();
        if (collider.tag == "FireEnemy" && mainTank.Cur_Health > 0)
        {
            FireTank fire = collider.GetComponent<FireTank>();
            mainTank.Cur_Health -= fire.Damage;
            decreaseHealthAuto();
            if (mainTank.Cur_Health <= 0)
            {
                mainTank.AddPointEnemy(fire.IDFire);
                mainTank.DestroyMainTank();
            }
        }
    }

    /// <summary>
    /// The mirror of Enemy.OnCollisionEnter2D: the player rams an enemy or an item.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        MainTank mainTank = GetComponent<MainTank>();
        if (collision.gameObject.tag == "Enemy")
        {
            Enemy enemy = collision.gameObject.GetComponent<Enemy>();
            enemy._directionCollider = collision.gameObject.transform.position - transform.position;
            enemy.checkAddForceCollider = true;
            enemy.BeBodyForce = BodyForce;
            enemy.health.decreaseHealthBodyEnemy(mainTank.BodyDamage);
            if (enemy.CurrentHealth <= 0)
            {
                enemy.AddPointEnemy(mainTank.IDPlayer);
            }
        }
        if (collision.gameObject.tag == "Item")
        {
            Item item = collision.gameObject.GetComponent<Item>();
            item._directionCollider = collision.gameObject.transform.position - transform.position;
            item.checkAddForceCollider = true;
            item.BeBodyForce = BodyForce;
            collision.gameObject.GetComponent<Health>().decreaseHealthBodyEnemy(mainTank.BodyDamage);
            if (item.CurrentHealth <= 0)
            {
                GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().AddPoint(item.Point, mainTank.IDPlayer);
                Destroy(item.gameObject);
            }
        }
    }

    /// <summary>
    /// A ram's damage. Enemy.OnCollisionEnter2D credits the kill and ends the tank itself.
    /// </summary>
    public void decreaseHealthBodyEnemy(int damage)
    {
        GetComponent<MainTank>().Cur_Health -= damage;
        decreaseHealthAuto();
    }

    /// <summary>
    /// Sets the green bar to Cur_Health over Max_Health, after a regen tick and after a hit.
    /// </summary>
    public void decreaseHealthAuto()
    {
        MainTank mainTank = GetComponent<MainTank>();
        GameObject bar = mainTank.GreenBar;
        bar.transform.localScale = new Vector3(Mathf.Max(mainTank.Cur_Health / mainTank.Max_Health, 0f), bar.transform.localScale.y, bar.transform.localScale.z);
    }

    IEnumerator WaitForCheckTimeAddForce()
    {
        yield return new WaitForSeconds(0.5f);
        checkAddForceCollider = false;
    }
}
