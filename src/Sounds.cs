using UnityEngine;

public class Sounds : MonoBehaviour {

    void Awake(){
        DontDestroyOnLoad(this.gameObject);
    }
	// Use this for initialization
	void Start () {
	
	}

}
