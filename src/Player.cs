using UnityEngine;

/// <summary>
/// Sits on the ball (the Bullet prefab); BottleCollider marks it when it breaks a bottle.
/// </summary>
public class Player : MonoBehaviour {

	public bool isHit;
}
