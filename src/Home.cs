/*
 * Hides the FloorTrigger's floor object once this renderer is no longer seen by any camera.
 */
using UnityEngine;

public class Home : MonoBehaviour
{
    public FloorTrigger ft;

    private void OnBecameInvisible() 
    {
        ft.floor.SetActive(false);
    }
}
