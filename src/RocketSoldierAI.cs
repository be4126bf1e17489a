using UnityEngine;

/// <summary>
/// An enemy that fires a rocket at the player every fireInterval seconds, the first a full interval
/// after it starts, while the game is neither paused nor over. GameManager.Update turns
/// isRocketFire into the explosion; the rocket's power comes off GameManager.MAX_HEALTH.
/// Once its object is destroyed its invokes stop.
/// </summary>
[System.Serializable]
public class RocketSoldierAI : MonoBehaviour
{
	public static bool isRocketFire;
	public float fireInterval = 5f;
	public float power = 100f;
	private GameManager player;

	public virtual void Start ()
	{
		player = GameObject.Find ("Player").GetComponent<GameManager> ();
		InvokeRepeating ("FireRocket", fireInterval, fireInterval);
	}

	public virtual void FireRocket ()
	{
		if (GameManager.isPause || GameManager.MAX_HEALTH <= 0)
			return;
		isRocketFire = true;
		GameManager.MAX_HEALTH -= power;
		player.PlayerGotHit ();
	}
}
