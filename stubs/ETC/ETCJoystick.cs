// Stand-in for the touch-controls asset's joystick: while its stick is held it moves the transform it
// drives, and it keeps the MainCamera at cameraLookAt + followOffset.
using UnityEngine;

public class ETCJoystick : MonoBehaviour
{
    public float tmSpeed;
    public Transform cameraLookAt;
    public Vector3 followOffset;
    // The transform that the stick drives.
    public Transform target;

    void Update()
    {
        if (ETCInput.GetControlActivated(gameObject.name)) target.position += ETCInput.stick * tmSpeed * Time.deltaTime;
        var camera = GameObject.FindGameObjectWithTag("MainCamera");
        if (camera != null) camera.transform.position = cameraLookAt.position + followOffset;
    }
}
