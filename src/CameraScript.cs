using UnityEngine;

public class CameraScript : MonoBehaviour {
	      public Transform target;
          public float  distance = 10.0f;
          public float  height = 3.0f; 
		  public float heightDamping = 2.0f;
          public float rotationDamping= 3.0f;
          /// <summary>
          /// Follows the target from behind at a fixed distance, while yaw and height ease toward
          /// the target's each frame.
          /// </summary>
          void Update () {
            // Early out if we don't have a target
            if (!target)
                return;    
             Debug.Log(distance);
            // Calculate the current rotation angles
             float wantedRotationAngle = target.eulerAngles.y;
             float wantedHeight = target.position.y + height;   
            // With rotationDamping 3 at 60 fps, t is 0.05, so each frame closes about 5% of the
            // remaining angle.
            float currentRotationAngle = transform.eulerAngles.y;
            float currentHeight = transform.position.y;
                                    
            // Damp the rotation around the y-axis
             currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);  
             // Damp the height
             currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);    
             // Convert the angle into a rotation
            Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);   
            // Set the position of the camera on the x-z plane to:
            // distance meters behind the target
            transform.position = target.position;
            // With distance 10 and a yaw of 0, the camera sits 10 units back along -Z from the
            // target.
            transform.position -= currentRotation * Vector3.forward * distance;                                    
            // Set the height of the camera
            Vector3 newPosition = transform.position;
             newPosition.y = currentHeight;
            transform.position = newPosition;     
            // Always look at the target
            transform.LookAt (target);
        }
        }
