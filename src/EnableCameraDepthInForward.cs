/*
 * Makes the attached camera render a depth texture when it has none, and leaves any depth mode
 * already set as it is.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class EnableCameraDepthInForward : MonoBehaviour
{
    
    // Use this for initialization
    void Start()
    {
        Set();
    }

    private void Set()
    {
        if(GetComponent<Camera>().depthTextureMode == DepthTextureMode.None)
        {
            GetComponent<Camera>().depthTextureMode = DepthTextureMode.Depth;
        }
    }
}
