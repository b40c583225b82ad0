using UnityEngine;

[System.Serializable]
public class CreateScore : MonoBehaviour
{
    // Use this for initialization
    public void Start()
    {
    }

    public void SendScore()
    {
    }
}
