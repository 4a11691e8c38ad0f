/*
 * Loops a spike endlessly. After waitTime it drops in 0.1 s to movePos's local y, then after
 * upWaitTime it rises to local y 0 over 5 s. Each tween's completion starts the other.
 */
using UnityEngine;
using DG.Tweening;

public class Main_SpikeDrop : MonoBehaviour {

    public Transform movePos;
    public float waitTime = 2f;
    public float upWaitTime = 2f;
	// Use this for initialization
    void Start()
    {
        SetDownSpike();
    }

    void SetUpSpike()
    {
        transform.DOLocalMoveY(0, 5f).SetDelay(upWaitTime).OnComplete(delegate { SetDownSpike(); });
    }

    void SetDownSpike()
    {
        transform.DOLocalMoveY(movePos.localPosition.y, 0.1f).SetEase(Ease.Linear).
            SetDelay(waitTime).OnComplete(delegate { SetUpSpike(); });
    }
}
