/*
 * Scrolls this sprite's texture vertically each frame, scaled by the game speed multiplier.
 */
using UnityEngine;

public class ScrollingBackground_Script : MonoBehaviour {

    public float ScrollingSpeed;

    private Material _material;

    private Vector2 offset = new Vector2(0f, 0f);

    void Start()
    {
        _material = gameObject.GetComponent<SpriteRenderer>().material;       
    }

    void Update()
    {
        float gameSpeed = GlobalContainer.GameControllerScript.GameStatus.GameSpeedMultiplier;
        // Example: speed 0.5 and multiplier 2 add 0.1 each frame, so the scroll rate follows the
        // frame rate.
        offset.y += ScrollingSpeed * gameSpeed / 10;
        _material.mainTextureOffset = offset;
    }
}
