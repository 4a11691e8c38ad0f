using UnityEngine;

public class AcNetwork : MonoBehaviour 
{

	float _fPopupTime;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(gameObject.activeSelf)
		{
			_fPopupTime += Time.deltaTime;
			
			if(_fPopupTime > 5.0f)
			{
				_fPopupTime = 0;
				gameObject.SetActive(false);
			}
		}
	}
}
