using UnityEngine;

public class Main_ParticleSort : MonoBehaviour {

    public ParticleEmitter pEmitter;
    public ParticleAnimator pAnimtor;
    public ParticleRenderer pRender;
	// Use this for initialization
    void Start()
    {
        pRender.sortingOrder = 1;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
