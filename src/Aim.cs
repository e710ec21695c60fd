using UnityEngine;

public class Aim : MonoBehaviour
{
    /// <summary>
    /// Public so Unity serializes it; an Inspector-set value overrides Ready.
    /// </summary>
    public BallState state = BallState.Ready;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
