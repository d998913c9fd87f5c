using UnityEngine;

public class Gun : MonoBehaviour {
	public GameObject Bullet;
	public float FireRate = 0.3f;
	public int Damage = 1;
	public int Barrels = 1;
	public bool EndlessAmmo;
	float Reload;

	void Update () {
		Reload -= Time.deltaTime;
		// Shoots while playing and alive. Each shot costs one fire unless the ammo is endless.
		if(Reload <= 0 && ControlStats.IsPlaying == true && ControlStats.IsDead == false && (EndlessAmmo || ControlStats.Fires > 0))
		{
			Reload = FireRate;
			if(!EndlessAmmo)
			{
				ControlStats.Fires--;
			}
			for(int i = 0; i < Barrels; i++)
			{
				GameObject Shot = Instantiate(Bullet, transform.position + new Vector3(0.5f, 0.3f*i - 0.15f*(Barrels-1), 0), Quaternion.identity) as GameObject;
				Shot.GetComponent<Bullet>().Damage = Damage;
			}
		}
	}
}
