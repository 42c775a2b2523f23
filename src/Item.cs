using System.Collections;
using UnityEngine;

/// <summary>
/// A shape to shoot for points (tag "Item"). Its Health shows CurrentHealth, and the tank whose
/// bullet breaks it gets Point.
/// </summary>
public class Item : MonoBehaviour
{
    public float CurrentHealth;
    public int Point;
    public Vector2 _directionCollider;
    public bool checkAddForceCollider;
    public int BeBodyForce;

    /// <summary>
    /// Knockback from a ram, pushed on every physics step until the flag clears, as
    /// Enemy.AddForceEnemy does.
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
        if ((collider.tag == "FirePlayer" || collider.tag == "FireEnemy") && CurrentHealth > 0)
        {
            FireTank fire = collider.GetComponent<FireTank>();
            CurrentHealth -= fire.Damage;
            GetComponent<Health>().decreaseHealth();
            if (CurrentHealth <= 0)
            {
                GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().AddPoint(Point, fire.IDFire);
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Wakes the item when it comes on camera, as Enemy.Visible does.
    /// </summary>
    public void OnVisible()
    {
        enabled = true;
        GetComponent<Collider2D>().enabled = true;
    }

    /// <summary>
    /// Freezes the item off camera: no script, no collider, no motion.
    /// </summary>
    public void OnInvisible()
    {
        enabled = false;
        GetComponent<Collider2D>().enabled = false;
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
    }

    IEnumerator WaitForCheckTimeAddForce()
    {
        yield return new WaitForSeconds(0.5f);
        checkAddForceCollider = false;
    }
}
