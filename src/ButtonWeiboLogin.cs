/*
 * When its OnClick message arrives, asks WeiboControl's shared instance to log in.
 */
using UnityEngine;

public class ButtonWeiboLogin : UnityEngine.MonoBehaviour {

	void OnClick () { 
			WeiboControl.sharedInstance.WeiboLogin(); 
	}
}
