/*
 * Gives a pulse effect. API_MakeBig sets the scale to 2, and Update then shrinks x and y by one
 * unit per second until they snap back to 1.
 */
using UnityEngine;

public class LiveBar : MonoBehaviour
{
    private void Update() 
    {
        if(transform.localScale.x > 1)
        {
            transform.localScale = new Vector3(transform.localScale.x - Time.deltaTime, transform.localScale.y - Time.deltaTime);
        }        
        else
        {
            transform.localScale = new Vector3(1,1,1);
        }
    }

    public void API_MakeBig()
    {
        transform.localScale = new Vector3( 2, 2, 1 );
    }
}
