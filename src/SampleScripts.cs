using UnityEngine;

/// <summary>
/// Holds only empty Start and Update methods and does nothing.
/// </summary>
public class SampleScripts : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
