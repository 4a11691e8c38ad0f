/*
 * Empty MonoBehaviour: its Start, Update, OnEnable and OnDisable bodies do nothing.
 */
using UnityEngine;

public class CharSelectMgr : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}

    void OnEnable() {
    }

    void OnDisable() {
    }
}
