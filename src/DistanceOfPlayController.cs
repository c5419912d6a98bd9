using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns camera height into a score that goes up by one step at a time.
/// </summary>
public class DistanceOfPlayController : MonoBehaviour
{
    public Text _text;
    public GameObject _camera;
    public GameObject _Origin;
    private int nextHeight;
    public static DistanceOfPlayController Instance;
    public int tam;
    // Use this for initialization
    void Start()
    {
        Instance = this;
        nextHeight = 3;
        tam = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Height is measured from _Origin, offset by 16 units.
        int height = (int)(_camera.transform.position.y - _Origin.transform.position.y - 16);
        // A step counts only after climbing 3 units past the last one, e.g. height 4 gives tam 1
        // and the next step needs height above 7.
        if (height > nextHeight)
        {
            tam++;
            _text.text = tam.ToString();
            nextHeight = height + 3;
        }
    }
}
