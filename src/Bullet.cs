using UnityEngine;

public class Bullet : MonoBehaviour {
	public int Damage = 1;

	void Start () {
		// A bullet that hits nothing is gone after two seconds.
		Destroy(gameObject,2);
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "enemy" || col.tag == "boss")
		{
			col.gameObject.SendMessage("TakeDamage",Damage);
			Destroy(gameObject);
		}
	}
}
