/*
 * Loading screen. It cycles loading_gui_texture through the texture frames. After three full
 * cycles it loads scene level_int once it is fully streamed; until then it stores the percentage
 * loaded.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Preloader : MonoBehaviour
{
	
		
		public GUITexture loading_gui_texture ;
        public Texture[] texture ;
        public float process_count = new float();
        
        [System.NonSerialized]
        public static int perloader_int = 23;
        [System.NonSerialized]
        public static int level_int ;
        public float percentageLoaded = new float();
        public float playRate = new float();
        public float framePointer = new float();
		public float timer = new float();
		
		// Use this for initialization
		public virtual void Start (){
        process_count = 0;
        }
		
		// Update is called once per frame
		public virtual void Update (){
		// StartCoroutine runs TextureAnimation up to its first yield at once, so timer rises by 1
		// each frame. The frame advances when timer reaches playRate, for example every third
		// frame when playRate is 3.
		StartCoroutine (TextureAnimation ());
        
    }
    
    public virtual IEnumerator TextureAnimation (){
			 timer = (timer + 1);
			if ((timer >= playRate) && (framePointer < texture.Length)) {
				loading_gui_texture.texture = texture[(int)framePointer];
				framePointer = (framePointer + 1);
				if (framePointer == (texture.Length - 1)) {
				process_count = (process_count + 1);
					if (process_count >= 3) {
						if (Application.GetStreamProgressForLevel(level_int) == 1) {
							yield return new WaitForSeconds(2);
							Application.LoadLevel(level_int);
						}else{
						percentageLoaded = Application.GetStreamProgressForLevel(level_int) * 100;
						}
					}
					framePointer = 0;
				}
				timer = 0;
			}
			yield return  new WaitForSeconds(0);
		}

}
