using UnityEngine;

public class TargetFramerateScript : MonoBehaviour {

    void Awake()
    {
        // Set to 60 instead of the default 30
        Application.targetFrameRate = 60;
    }
}
