using UnityEngine;

// Looked up by type only; nothing more is asked of it.
public class FabOpen : MonoBehaviour
{
}
