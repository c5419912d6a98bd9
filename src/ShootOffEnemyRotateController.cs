/*
 * An enemy shot that removes itself after 4 s and calls PlayerDead when it touches an object
 * tagged Player.
 */
using UnityEngine;

public class ShootOffEnemyRotateController : MonoBehaviour
{
    float timeCount = 0;

    // Update is called once per frame
    void Update()
    {
        timeCount += Time.deltaTime;
        if (timeCount >= 4)
        {
            Destroy(this.gameObject);
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("Dead");
            PlayerController.Instance.PlayerDead();
        }
    }
}
