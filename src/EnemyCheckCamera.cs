using UnityEngine;

public class EnemyCheckCamera : MonoBehaviour {

	public GameObject ParentEnemy;

	public Health healthEnemy;

	// Use this for initialization
	void Start () {}

	//	check xe địch có trong camera
	public void OnBecameVisible()
	{
		// Forwards the camera-visibility change to the enemy behaviour and its health display,
		// keeping both in step.
		ParentEnemy.GetComponent<Enemy>().Visible();
		healthEnemy.Visible();
		this.enabled = true;
	}

	public void OnBecameInvisible()
	{
		ParentEnemy.GetComponent<Enemy>().Invisible();
		healthEnemy.Invisible();
		this.enabled = false;
	}

}
