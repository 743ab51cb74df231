/*
 * Holds the floor object; Home reaches it through its ft field.
 */
using UnityEngine;

public class FloorTrigger : MonoBehaviour
{
    public GameObject floor;
}
