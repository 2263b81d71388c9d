/*
 * On start, downloads the image at Common.eventBannerURL in a coroutine and shows it on Icon1
 * through a new unlit transparent material, scaled to 635 by 145. DLImage2 follows the same
 * download steps for Icon2 and also repaints the downloaded texture's pixels before assigning it.
 */
using UnityEngine;
using System.Collections;

public class texture1 : MonoBehaviour {
	public UITexture Icon1;
	public UITexture Icon2;
	// Use this for initialization
	void Start () {
		setIcon ();
	}
	
	private void setIcon(){
			StartCoroutine (DLImage(Common.eventBannerURL));
	}
	
	private IEnumerator DLImage(string url){
		WWW www = new WWW (url);
		yield return www;
		
		Debug.Log ("image return");

		//一般作成 *動作OK
		Icon1.material = new Material(Shader.Find("Unlit/Transparent Colored"));
		Icon1.material.mainTexture = www.texture;
		//サイズ変更
		Icon1.gameObject.transform.localScale = new Vector3(635, 145, 1);
	}
	
	
	private IEnumerator DLImage2(string url){
		WWW www = new WWW (url);
		yield return www;
		
		Debug.Log ("image return");
		
		//色変え効果付き作成
		
		Icon2.material = new Material(Shader.Find("Unlit/Transparent Colored"));
		//テクスチャ2D作成 サイズ:635x145
		Texture2D texture = new Texture2D( 635 , 145 );
		texture = www.texture;
		//ピクセル変更 / 縦 == height / 横 == width
		for( int y = 0 ; y < texture.height ; y ++  ) {
			// A pixel turns gray when x or y is 0, so (0,10) and (10,0) become gray while (1,1)
			// becomes white.
			for( int x = 0 ; x < texture.width ; x ++  ) {
				
				//左端と下端だけ色変、それ以外は白く
				Color color = ( x > 0 & y > 0 ) ? Color.white : Color.gray;
				
				//該当ピクセルに色を設定
				texture.SetPixel( x , y , color );
			}
		}
		
		//テクスチャの色変え適用
		texture.Apply();
		
		//Icon2にWWW.textureをセットする
		Icon2.material.mainTexture = www.texture;
		//サイズ変更
		Icon2.gameObject.transform.localScale = new Vector3(635, 145, 1);
	}
}
