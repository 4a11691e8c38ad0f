// Stand-in for Unity's Blur image effect: a component with nothing to draw; only enabled counts.
using UnityEngine;

public class BlurEffect : MonoBehaviour { }
