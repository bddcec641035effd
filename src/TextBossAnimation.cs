using UnityEngine;

public class TextBossAnimation : MonoBehaviour {

	/// <summary>
	/// Clip names passed to CrossFade must exist on this Animation, which needs assigning.
	/// </summary>
	public Animation anim;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.A)) {

			anim.CrossFade("GodgeLeftGuard");

		}

			
		if(Input.GetKeyDown(KeyCode.D)) {

			anim.CrossFade("GodgeRightGuard");

		}
	
	}

}
