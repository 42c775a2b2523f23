/*
 * Relays renderer visibility to the Item and Health components and enables this script only while
 * visible.
 */
using UnityEngine;

public class checkSpriteItem : MonoBehaviour
{
    public Item item;
    public Health healthItem;
    void Start()
    {

    }

    void OnBecameVisible()
    {
        item.OnVisible();
        healthItem.Visible();
        enabled = true;
    }

    void OnBecameInvisible()
    {
        item.OnInvisible();
        healthItem.Invisible();
        enabled = false;
    }
}
