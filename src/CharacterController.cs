/*
 * Component whose API_Killed deactivates its own object, hiding that character.
 */
using UnityEngine;

public class CharacterController : MonoBehaviour
{
    public void API_Killed()
    {
        gameObject.SetActive(false);
    }
}
