/*
 * A torpedo that waits until it is less than 10 units above the player, then moves in a fixed
 * random direction and destroys itself once it is 15 units below the player; a Player-tagged
 * trigger contact calls PlayerDead.
 */
using UnityEngine;

public class EnemytorpedoController : MonoBehaviour
{
    enum StateEnemyTorpedo
    {
        WaitMove,
        Move
    }
    StateEnemyTorpedo _currentState;
    public Vector2 DirectMove;
    public float speed;
    // Use this for initialization
    void Start()
    {
        _currentState = StateEnemyTorpedo.WaitMove;
    }

    // Update is called once per frame
    void Update()
    {
        switch (_currentState)
        {
            case StateEnemyTorpedo.WaitMove:
                if ((transform.position.y - PlayerController.Instance.transform.position.y) < 10)
                {
                    _currentState = StateEnemyTorpedo.Move;
                    // Each component is drawn from -1 to 1, so the speed varies: a direction of
                    // (1, 1) travels about 1.41 times speed per second, while (0.1, 0) travels
                    // only a tenth of it.
                    DirectMove = new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f));
                }
                break;
            case StateEnemyTorpedo.Move:
                transform.Translate(DirectMove * speed * Time.deltaTime);
                if ((transform.position.y - PlayerController.Instance.transform.position.y) < -15)
                {
                    Destroy(gameObject);
                }
                break;
            default:
                break;
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("Dead");
            PlayerController.Instance.PlayerDead();
        }
    }
}
