using UnityEngine;

public class CameraController : MonoBehaviour
{
    public GameObject player;

    private Vector3 offset;

    // Start is called before the first frame update
    void Start()
    {
        // Captures the starting gap between camera and player, so the camera keeps that same gap
        // for the whole game.
        offset = transform.position - player.transform.position;
    }

    // LateUpdate is called once per frame
    void LateUpdate()
    {
        transform.position = player.transform.position + offset;
    }
}
