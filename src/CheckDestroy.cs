/*
 * Acts only while isCheck is true, which Start sets along with Instance: an entering collider
 * tagged area loses its whole parent object, and one tagged Player calls
 * PlayerController.Instance.PlayerDead.
 */
using UnityEngine;

public class CheckDestroy : MonoBehaviour
{
    public static CheckDestroy Instance;
    public bool isCheck;

    // Use this for initialization
    void Start()
    {
        isCheck = true;
        Instance = this;
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (isCheck)
        {
            if (other.tag == "area")
            {
                Destroy(other.transform.parent.gameObject);
            }
            if (other.tag == "Player")
            {
                PlayerController.Instance.PlayerDead();
            }
        }

    }
}
