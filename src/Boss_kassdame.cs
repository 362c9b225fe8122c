using UnityEngine;

/// <summary>
/// Forwards hits on this collider to the boss. A bomb does 1 damage here versus 10 on the boss's
/// own collider.
/// </summary>
public class Boss_kassdame : MonoBehaviour
{
	[SerializeField] Boss bossscr;
	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{

	}


	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "beam")
		{
			bossscr.Damage(1);
		}

		if (other.tag == "BombExplosion")
		{
			bossscr.Damage(1);
		}
	}
}
