/*
 * Shows the plane's altitude as a whole number followed by KM, scaled by gameToWorldScale and
 * showValueScale.
 */
using UnityEngine;
using System.Collections;

public class HightGraduation : MonoBehaviour {
	public tk2dTextMesh speedValueText;

	public GameObject numberParent;
	public GameObject numberMesh;
	private Vector3 targetPoint;
	public float gameToWorldScale = 1f; 
	public float showValueScale = 1f; 
	public float changeSpeed = 100f;
	public float upRage = 130;
	public float downRage =-109f;
	public float upMax =137;
	public float downMax =-109f;
	private System.Collections.ArrayList numers=new System.Collections.ArrayList();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// targetPoint.y is the negated, scaled height. Its absolute value times showValueScale is
		// truncated, so a plane at y 12.7 with both scales at 1 shows 12KM.
		targetPoint.y=-gameToWorldScale*GameObject.Find("GamePlane").transform.position.y;
		speedValueText.text=((int)Mathf.Abs((targetPoint.y*showValueScale)))+"KM";
		speedValueText.Commit();
	}

	tk2dTextMesh ReturnNumber(string num,Vector3 localpoint){
		tk2dTextMesh mesh= ((GameObject)Instantiate(numberMesh)).GetComponent<tk2dTextMesh>();
		mesh.gameObject.transform.parent=numberParent.transform;
		// int.Parse throws on text that is not an integer, so only numeric strings reach the mesh.
		int.Parse(num);
		mesh.text=num;
		mesh.Commit();
		mesh.gameObject.transform.localPosition=localpoint;
		return mesh;
	}
}
