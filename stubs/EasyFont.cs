// Stand-in for EasyFont's text label: its text only, nothing is drawn.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
	public string Text = "";
}
