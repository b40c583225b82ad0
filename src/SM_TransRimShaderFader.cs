using UnityEngine;

[System.Serializable]
// Used to fade the rim light out over time
public class SM_TransRimShaderFader : MonoBehaviour
{
	public float startStr = 2;
	public float speed = 3;
	
	private float timeGoes;
	private float currStr;
	
	public void Update()
	{
		// The fade rate scales with startStr, so the strength reaches zero after 1/speed seconds,
		// 1/3 s at the defaults.
		timeGoes += Time.deltaTime * speed * startStr;
		
		currStr = startStr - timeGoes;
		this.renderer.material.SetFloat("_AllPower", currStr);	
		
	}
}
