using UnityEngine;
using System.Collections;

public class AnimateTiledTexture : MonoBehaviour {
	
	// User Inputs
	public int    columns             = 2;   // Number of columns in the tileset
	public int    rows                = 2;   // Number of rows in the tileset
	public float  framesPerSecond     = 10f; // How fast to animate
	public bool   isLoop 			  = true;
	
	public int TimeLoop               = 1;
	float   myTime;
	// Position in animation
   
	private int index;
	void Start(){
		myTime = 0;
		ReStart ();
	}
	
	public void ReStart(){
		
		//Đổi tỷ lệ ảnh
		StopAllCoroutines();
		myTime = 0;
		StartCoroutine(updateTiling());
		// Size of every tile
		var size = new Vector2(1f/columns, 1f/rows);
		
		// Set the current frame size
		renderer.sharedMaterial.SetTextureScale ("_MainTex", size );
	}
	public void OnEnable(){
		StopAllCoroutines();
		myTime = 0;
		StartCoroutine(updateTiling());
	}
	private IEnumerator updateTiling() {
		
		while (true) {
			++index; //tăng biến chạy lên 1 đơn vị
			// Wraps the index so frames cycle through rows * columns tiles.
			if (index >= rows * columns) {
				index = 0; //nếu duyệt trong khung hình, reset lại về 0
			}
			
			// With columns = 2, index 3 gives an offset of (0.5, 0.5): the fraction picks the
			// column and the integer quotient picks the row.
			var offset= new Vector2((float)index/columns - index/columns,(float)(index/columns) / rows);
			if(!isLoop){
				myTime ++;
			}
			// Apply the new texture offset
			if(isLoop == true){
				// The material is shared, so every object using it animates together.
				renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
				myTime = 0;
			}else{
				// A non-looping animation keeps running but stops moving after rows * columns *
				// TimeLoop frames, so the last frame stays shown.
				if( myTime < rows*columns*TimeLoop){
					renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);

				}

			}
			yield return new WaitForSeconds(1.0f/framesPerSecond);
		}
	}
}
