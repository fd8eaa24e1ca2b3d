using UnityEngine;

public class Timetotime : MonoBehaviour
{
    private float Timing;
    // Start is called before the first frame update
    void Start()
    {
        Timing = Time.time;
    }
    // Update is called once per frame
    void Update()
    {
        if (Time.time - Timing >= 10)
        {
            Destroy(gameObject);
        }
    }
}
