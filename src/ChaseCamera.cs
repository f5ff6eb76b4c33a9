using UnityEngine;

/// <summary>
/// Offset is in world space, so the camera does not rotate with the player.
/// </summary>
public class ChaseCamera : MonoBehaviour
{
    public GameObject Player;
    public Vector3 CamOffset = new Vector3(0, 3, -5);

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Player must be assigned in the editor, or this throws every frame.
        transform.position = Player.transform.position + CamOffset;
    }
}
