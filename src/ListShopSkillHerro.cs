/*
 * Loads a hero's skill sprites, three per hero. With three renderers, hero 2 gets images 6, 7 and
 * 8.
 */
using UnityEngine;

public class ListShopSkillHerro : MonoBehaviour {
	public SpriteRenderer[] listSpriteRenderer;
	public void setSkill(int id){
		for (int i = 0; i < listSpriteRenderer.Length; i++) {
			listSpriteRenderer[i].sprite = Resources.Load<Sprite>("Images/Menu/Shop/Skill/"+(id*3+i));
			listSpriteRenderer[i].gameObject.SetActive(true);
		}
	}
}
