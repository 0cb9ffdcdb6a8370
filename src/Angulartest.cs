using UnityEngine;

public class Angulartest : Ace
{
    // Start is called before the first frame update
    void Start()
    {
        // Spin about the negated local right axis, in radians per second.
        rigidBody.angularVelocity = -transform.right * 100;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
