/*
 * Keeps a tank's name and score label at a fixed rotation and offset from its parent:
 * PositionStart records the current rotation, and LateUpdate reapplies it and the distance offset
 * after movement each frame.
 */
using UnityEngine;

public class UIHealth : MonoBehaviour
{
    Quaternion rotation;
    public Vector3 distance;
    public GameObject nameText;
    public GameObject point;

    void LateUpdate()
    {
        transform.localRotation = Quaternion.Euler(rotation.x, rotation.y, 0);
        transform.rotation = rotation;
        transform.position = transform.parent.position + distance;
    }


    public void UINamePoint(string _name, int _point)
    {
        nameText.GetComponent<TextMesh>().text = _name;
        point.GetComponent<TextMesh>().text = _point.ToString();
    }
    public void PositionStart()
    {
        rotation = transform.rotation;
    }
}
