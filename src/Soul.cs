using UnityEngine;

public class Soul : MonoBehaviour {

    //플레이어가 영혼을 먹으면 영혼 수 증가
    void OnTriggerEnter2D(Collider2D coll) {
        if (coll.gameObject.tag == "PLAYER") {
            GameMgr.nSoul++;
            Destroy(gameObject);
        }
    }
}
