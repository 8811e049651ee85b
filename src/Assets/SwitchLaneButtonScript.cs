/*
 * Calls the player's lane switch every frame while a button is held, using the direction given on
 * press.
 */
using UnityEngine;
using Assets._2DSpaceShooterExample.CompleteProject.SS_Scripts.Enums;

public class SwitchLaneButtonScript : MonoBehaviour {

    private bool buttonPressed;
    private int direction;

    void Update()
    {
        if(buttonPressed) {
            GlobalContainer.PlayerScript.SwitchLane((Direction)direction);
        }    
    }

    public void onButtonDown(int dir)
    {
        // dir is cast to Direction, so 0 means Right and 1 means Left.
        direction = dir;
        buttonPressed = true;
    }

    public void onButtonUp()
    {        
        buttonPressed = false;        
    }
}
