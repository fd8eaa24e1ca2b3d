using UnityEngine;

public class TrapScp : MonoBehaviour
{
    Collider2D Col;

    // Start is called before the first frame update
    void Start()
    {
        Col = GetComponent<Collider2D>();
    }

}
