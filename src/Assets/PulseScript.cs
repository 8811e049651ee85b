/*
 * Starts a punch-scale animation with ping-pong looping on this object through iTween when the
 * scene starts; DoPulse can be called again later.
 */
using UnityEngine;
using System.Collections;

public class PulseScript : MonoBehaviour {
    public Vector3 amount;
    public float time;

    // Use this for initialization
    void Start()
    {
        DoPulse();
    }

    public void DoPulse()
    {
    	Hashtable args = new Hashtable();
    	args.Add("amount", amount);
    	args.Add("time", time);
    	args.Add("loopType", iTween.LoopType.pingPong);
    	iTween.PunchScale(gameObject, args);
    }
}
