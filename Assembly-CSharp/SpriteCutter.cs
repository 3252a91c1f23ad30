/*
 * Makes a sprite on the same texture whose texture rectangle keeps its corner but is scaled by w
 * and h.
 */
using UnityEngine ;
 public class SpriteCutter {
     public static Sprite Cut( Sprite input, float w, float h, Vector2 pivot )
     {
		Texture2D tex = input.texture;
		
		Rect rect = input.textureRect ;
		rect.width *= w ;
		rect.height *= h ;
		Sprite sp = Sprite.Create( tex, rect, pivot ) ;
         return sp ;
     }
 
}
