/*
 * speed: vận tốc đạn.
 * IdFire: khởi tạo id cho đạn của nhân vật.
 * checkFirePlayerL check xem đạn của nhân vật hay không.
 * */
using UnityEngine;
using System.Collections.Generic;
public class FireTank : MonoBehaviour {
	public Vector2 speed;
	public int IDFire;
	public int Damage;
	public bool checkFirePlayer;

	public GameObject CheckLimited;

	public float HealthBullet;

	public Vector3 posStart;

	public float DistanceDestroy;
	public Vector2 DistanceBullet;

	public List<GameObject> limitedGamobject = new List<GameObject>(); 
	// Use this for initialization
	void Start () 
	{
		posStart = transform.position;
		// Lifetime cap of 3 seconds, alongside the distance check in FixedUpdate; whichever comes
		// first removes the shell.
		Destroy(this.gameObject, 3);
	}

	void FixedUpdate()
	{
		// Velocity is reassigned every physics step, so only changes to speed alter the shell's
		// motion.
		GetComponent<Rigidbody2D>().velocity = speed;
		// Straight-line offset from the spawn point, not the path length, so a bent shell may
		// travel further before expiring.
		DistanceBullet = new Vector2(transform.position.x - posStart.x, transform.position.y - posStart.y);

		if (DistanceBullet.magnitude > DistanceDestroy)
		{
			Destroy(this.gameObject);
		}
	}

	/*
	 * check đạn bắn vào đạn bắn khác/hoặc vật thể cản cản đạn => đạn biến mất.
	 * */
	void OnTriggerEnter2D (Collider2D collider)
	{		
		//Va chạm với Item
		if (collider.tag == "Item")
		{
			Destroy(this.gameObject);
		}

		//Vụa chạm với xe địch
		if (collider.tag == "Health" && collider.gameObject.GetComponentInParent<Enemy>().IDEnemy != IDFire)
		{
			Destroy(this.gameObject);// đạn biến mất

		}

		//Vụa chạm với xe nhân vật
		if (collider.tag == "Player" && collider.gameObject.GetComponent<MainTank>().IDPlayer != IDFire)
		{
			Destroy(this.gameObject);// đạn biến mất

		}	


		// check đạn của nhân vật và đạn của xe địch
		if (checkFirePlayer && collider.tag == "FireEnemy") {
			// On equal HealthBullet both shells run this check, so both vanish. Destroy is
			// deferred, so later checks in this call still run.
			if (HealthBullet <= collider.gameObject.GetComponent<FireTank> ().HealthBullet) {
				Destroy (this.gameObject);
			} else {
				// The stronger shell survives with the difference, e.g. 5 against 3 leaves 2, and
				// removes the weaker one, whose own check may already see the reduced value.
				HealthBullet -= collider.gameObject.GetComponent<FireTank> ().HealthBullet;
				Destroy (collider.gameObject);
			}

		}
		//check đạn của địch trúng đạn của nhân vật
		if (!checkFirePlayer) {
			if (collider.tag == "FirePlayer") {
				if (HealthBullet <= collider.gameObject.GetComponent<FireTank> ().HealthBullet) {
					Destroy (this.gameObject);
				} else {
					HealthBullet -= collider.gameObject.GetComponent<FireTank> ().HealthBullet;
					Destroy (collider.gameObject);
				}

			} 

			//check đạn của địch trúng đạn của địch
			if (collider.tag == "FireEnemy" && collider.gameObject.GetComponent<FireTank> ().IDFire != IDFire) {
				if (HealthBullet <= collider.gameObject.GetComponent<FireTank> ().HealthBullet) {
					Destroy (this.gameObject);
				} else {
					HealthBullet -= collider.gameObject.GetComponent<FireTank> ().HealthBullet;
					Destroy (collider.gameObject);
				}
			}
		}

		//Tia đạn bắn ra bắt gặp vùng limit của xe =(La chạm vào vật cản) tính toán lại vận tốc đạn và hướng bắn đạn
		if (collider.tag == "CheckLimited") {
			// Tìm vận tốc giới hạn của môi trường 
			CheckLimited = collider.gameObject;

			// Each limiter bends the shell only once, even if the trigger fires again.
			if (!limitedGamobject.Contains(collider.gameObject))
			{
				limitedGamobject.Add(collider.gameObject);
				float theta = Vector3.Angle(speed, collider.gameObject.GetComponent<LimitMap>().SpeedFireCollider);
				// Projects the velocity onto the limiter's direction, e.g. magnitude 10 at 60°
				// gives 5 times SpeedFireCollider. Angles over 90° make the cosine negative and
				// reverse the direction.
				speed = collider.gameObject.GetComponent<LimitMap> ().SpeedFireCollider * speed.magnitude * Mathf.Cos (theta * Mathf.Deg2Rad);
			}
		}
	}



}
