using UnityEngine;

public class UIpanel : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
		transform.localPosition = Vector3.up * ((Camera.main.orthographicSize - 11.0f) * 30.0f);
	}
}
