/*
 * Calls PlayerController.Instance.PlayerDead whenever a Player-tagged collider enters this
 * trigger.
 */
using UnityEngine;

public class EnemyStatic : MonoBehaviour
{

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("Player Dead");
            PlayerController.Instance.PlayerDead();
        }
    }
}
