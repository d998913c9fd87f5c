/*
 * Spawns the run's moving objects from this object's position on repeating timers: obstacles,
 * bonus fires, coins and walls. Nothing appears until a click during play sets CanSpawn. Wall
 * spawning escalates with the gate count, switching to faster walls plus giant obstacles from gate
 * 20 and to insane walls from gate 50. At gate 60 every timer is cancelled and a boss is created
 * once, guarded by ControlStats.Boss. Each spawned object gets a fixed x velocity built from
 * ObstacleSpeed and ControlStats.SpeedUp.
 */
using UnityEngine;

public class SpawnCube : MonoBehaviour {
public GameObject Obstacle;
public GameObject BonusFire;
public GameObject Wall;
public GameObject Coin;
public GameObject Boss;
public float Spin;
/// <summary>
/// Timers run from Start, but each spawn method does nothing until this is true.
/// </summary>
bool CanSpawn;
/// <summary>
/// Set for one frame so BossSpawn runs once after the timers are cancelled.
/// </summary>
bool BossReady;

public float ObstacleSpeed = 5;

public float CubeRate = 1;
public float FlameRate = 1;
public float WallRate = 3;
public float CoinRate = 1;
public float WallFastRate = 1;//Spawn after wall 20
public float WallInsaneRate = 1;
	void Start () {
		CanSpawn = false;
		BossReady = false;
		// The rates are read only here, so changing them later has no effect on running timers.
		InvokeRepeating("SpawnObstacle",3,CubeRate);
		InvokeRepeating("SpawnBonusFire",1.2F,FlameRate);
		InvokeRepeating("SpawnCoin",1,CoinRate);
		InvokeRepeating("SpawnWall",3,WallRate);

	}
	

	void Update () {
		if(Input.GetMouseButtonDown(0) && ControlStats.IsPlaying == true)
		{
			CanSpawn = true;//spawn can activate.
		}
		// The check needs exactly 60 gates. Setting ControlStats.Boss blocks a second cancel and
		// boss.
		if(ControlStats.Gates == 60 && ControlStats.Boss == false)
		{
			CancelInvoke();//Cancels all invoke repeating
		BossReady = true;
			ControlStats.Boss = true;
		}
		if(BossReady == true)
		{
			BossReady = false;
			BossSpawn();
		}
	
	}

	void BossSpawn()
	{
		// The boss appears 10 units along x and slightly below the spawner.
		Instantiate(Boss,transform.position + new Vector3(10,-0.1F,0), Quaternion.identity);
	}

	void SpawnObstacle()
	{
		if(CanSpawn == true)
		{
			GameObject Cubes;
			// For example, ObstacleSpeed 5 and SpeedUp 4 give 8, so the cube moves at 8.5.
			float ModifiedObstacleSpeed = ObstacleSpeed + (ControlStats.SpeedUp*0.75f);//Added more difficulty. 3:4 ratio.
			Cubes = Instantiate(Obstacle,transform.position + new Vector3(0, Random.Range(-3.2f,3.6f),0),Quaternion.identity) as GameObject;
			Cubes.rigidbody2D.velocity = new Vector2(ModifiedObstacleSpeed+0.5f,0);
			float RandomSize = Random.Range (0f,0.8f);//Cube gets bigger.
			// The random amount is added to each axis of the prefab's scale, enlarging it by 0 to
			// 0.8.
			Cubes.transform.localScale += new Vector3(RandomSize,RandomSize,RandomSize);
			Cubes.rigidbody2D.AddTorque(Random.Range(240,650));
		}
	}
	/// <summary>
	/// Started only from SpawnWall once gates reach 20. It makes larger cubes, adding 0.6 to 1 to
	/// the scale, and sends TakeDamage with -2 to each one.
	/// </summary>
	void SpawnGiants()
	{
		if(CanSpawn == true)
		{
			GameObject Cubes;
			float ModifiedObstacleSpeed = ObstacleSpeed + (ControlStats.SpeedUp*0.75f);//Added more difficulty. 3:4 ratio.
			Cubes = Instantiate(Obstacle,transform.position + new Vector3(0, Random.Range(-3.2f,3.6f),0),Quaternion.identity) as GameObject;
			Cubes.rigidbody2D.velocity = new Vector2(ModifiedObstacleSpeed+0.5f,0);
			float RandomSize = Random.Range (0.6f,1f);//Cube gets bigger.
			Cubes.transform.localScale += new Vector3(RandomSize,RandomSize,RandomSize);
			Cubes.rigidbody2D.AddTorque(Random.Range(240,650));
			Cubes.SendMessage("TakeDamage",-2);
		}
	}
	
	void SpawnWall()
	{
		if(CanSpawn == true)
		{
			GameObject Walls;
			// Walls use half of SpeedUp. For example, 5 + 4/2 = 7, so the wall moves at 6.
			float ModifiedObstacleSpeed = ObstacleSpeed + (ControlStats.SpeedUp/2);
			Walls = Instantiate(Wall,transform.position + new Vector3(0,Random.Range(-1.2f, 1.6f),0),Quaternion.identity) as GameObject;
			Walls.rigidbody2D.velocity = new Vector2(ModifiedObstacleSpeed-1,0);
			// The switch is checked only when a wall actually spawns, so it waits for CanSpawn.
			if(ControlStats.Gates >= 20)
			{
			CancelInvoke("SpawnWall");
			InvokeRepeating("SpawnWallsFaster",2,WallFastRate);
			InvokeRepeating("SpawnGiants",9,CubeRate*2);
			}
		}
	}
	void SpawnWallsFaster()
	{
		if(CanSpawn == true)
		{
			GameObject Walls;
			float ModifiedObstacleSpeed = ObstacleSpeed + (ControlStats.SpeedUp/2);
			Walls = Instantiate(Wall,transform.position + new Vector3(0,Random.Range(-1.4f, 1.7f),0),Quaternion.identity) as GameObject;
			Walls.rigidbody2D.velocity = new Vector2(ModifiedObstacleSpeed-1,0);
			// Faster walls give way to insane walls from gate 50. The giant timer keeps running.
			if(ControlStats.Gates >= 50)
			{
				CancelInvoke("SpawnWallsFaster");
				InvokeRepeating("SpawnWallsInsane",2,WallInsaneRate);
			}
		}
	}
	void SpawnWallsInsane()
	{
		if(CanSpawn == true)
		{
			GameObject Walls;
			float ModifiedObstacleSpeed = ObstacleSpeed + (ControlStats.SpeedUp/2);
			Walls = Instantiate(Wall,transform.position + new Vector3(0,Random.Range(-1.4f, 1.7f),0),Quaternion.identity) as GameObject;
			Walls.rigidbody2D.velocity = new Vector2(ModifiedObstacleSpeed-1,0);
			
		}
	}

	void SpawnCoin()
	{
		if(CanSpawn == true)
		{
			GameObject Coins;
			// Coins get the full SpeedUp and are 2 slower than that sum, while fires are 2 faster.
			float ModifiedObstacleSpeed = ObstacleSpeed + ControlStats.SpeedUp;
			Coins = Instantiate(Coin,transform.position + new Vector3(0, Random.Range(-3.2f,3.4f),0.15F),Quaternion.identity) as GameObject;
			Coins.rigidbody2D.velocity = new Vector2(ModifiedObstacleSpeed-2,0);
		}
	}
	
	void SpawnBonusFire()
	{
		if(CanSpawn == true)
		{
			GameObject Fire;
			float ModifiedObstacleSpeed = ObstacleSpeed + ControlStats.SpeedUp;
			Fire = Instantiate(BonusFire,transform.position + new Vector3(0, Random.Range(-3.2f,3.4f),0.15F),Quaternion.identity) as GameObject;
			Fire.rigidbody2D.velocity = new Vector2(ModifiedObstacleSpeed+2,0);
		}
	}
}
