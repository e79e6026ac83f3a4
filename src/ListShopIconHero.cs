/*
 * Shows only the hero icon at index id and hides every other one.
 */
using UnityEngine;

public class ListShopIconHero : MonoBehaviour
{
	public GameObject[] listHerro;
	public void setHerro (int id)
	{
		foreach (GameObject item in listHerro) {
			item.SetActive (false);
		}
		listHerro [id].SetActive (true);
	}
}
