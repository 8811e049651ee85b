using UnityEngine;


public class CameraShakeScript : MonoBehaviour
{
 
 public float  ShakeDuration;

 // Transform of the camera to shake. Grabs the gameObject's transform
 // if null.
 private Transform camTransform;
 
 // Amplitude of the shake. A larger value shakes the camera harder.
 private float shakeAmount = 0.05f;
 private float decreaseFactor = 1.0f;
 
 Vector3 originalPos;
 
 void Awake()
 {
      if (camTransform == null)
      {
          camTransform = GetComponent(typeof(Transform)) as Transform;
      }
 }
 
 void OnEnable()
 {
      originalPos = camTransform.localPosition;
 }
 
 void Update()
 {
      if (ShakeDuration > 0)
      {
          camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
 
          ShakeDuration -= Time.deltaTime * decreaseFactor;
      }
      else
      {
          ShakeDuration = 0f;
          camTransform.localPosition = originalPos;
      }
 }
}
