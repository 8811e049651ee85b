/*
 * Turns one touch into a gesture: swipe left, swipe right, tap, or none. The start position is
 * kept between calls in the caller's touchOrigin, so the same variable must be passed every frame.
 * Began records the origin, and Ended measures the movement.
 */
using UnityEngine;
using Assets._2DSpaceShooterExample.CompleteProject.SS_Scripts.Enums;

public static class TouchDetector {
	public static Gesture Detect(Touch myTouch, ref Vector2 touchOrigin) {
		Gesture gesture = Gesture.None;

	    if (myTouch.phase == TouchPhase.Began)
	    {
	        touchOrigin = myTouch.position;
	    }
	    else if (myTouch.phase == TouchPhase.Ended && touchOrigin.x >= 0)
	    {
	        Vector2 touchEnd = myTouch.position;
	        float x = touchEnd.x - touchOrigin.x;
	        float y = touchEnd.y - touchOrigin.y;
	        touchOrigin.x = -1;

	        // A swipe must move more than 5% of the width. On a 1080 px screen that is 54 px,
	        // using integer division.
	        if (Mathf.Abs(x) > Screen.width * 5 / 100) {
				if (x > 0) {
					gesture = Gesture.SwipeRight;
				}
				else {
					gesture = Gesture.SwipeLeft;
				}
	        }
	        // is touch
	        else if (Mathf.Abs(x) <= (Screen.width * 10 / 100) && Mathf.Abs(y) <= (Screen.height * 5 / 100)) {
	            gesture = Gesture.Tap;
	        }
	        
	    }

		return gesture;
	}
}
