using UnityEngine;

[System.Serializable]
// Scrolls a texture over a model. Works through slots on the material list
public class SM_UVScroller : MonoBehaviour
{
	/// <summary>
	/// Index into the renderer's materials. It must be below the material count.
	/// </summary>
	public int targetMaterialSlot;
	public float speedY = 0.5f;
	public float speedX = 0;
	
	private float timeWentX;
	private float timeWentY;
	
	// Use this for initialization
	public void Start()
	{
	
	}
	
	// Update is called once per frame
	public void Update()
	{	
		timeWentY = timeWentY + Time.deltaTime * speedY;
		timeWentX = timeWentX + Time.deltaTime * speedX;
		
		// Offsets are in UV units per second, so 0.5 moves half a texture each second. materials
		// gives per-renderer instances, so the shared material is untouched.
		this.renderer.materials[targetMaterialSlot].SetTextureOffset("_MainTex", new Vector2(timeWentX, timeWentY));
	}
}
