/*
 * Destroys every object tagged ShootOfGun that enters this trigger.
 */
using UnityEngine;

public class DestroyGameOJB : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "ShootOfGun")
        {
            Destroy(other.gameObject);
        }
    }

}
