// Stand-in for NGUI's UIButton and UITexture: the types and members that src/ uses; nothing is drawn.
using UnityEngine;

public class UIButton : MonoBehaviour { }

public class UITexture : MonoBehaviour
{
	public Material material;
	public Shader shader;
}
