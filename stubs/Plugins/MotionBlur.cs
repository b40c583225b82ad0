// Stand-in for the MotionBlur camera image effect: plain, it keeps its blur amount and draws nothing.
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
	public float blurAmount = 0.8f;
}
