/*
 * Fills four labels with one hero's data, in the order name, dame, speed and ability, so member
 * needs at least four entries.
 */
using UnityEngine;
using EvmeTo;

public class DataHero : MonoBehaviour {
	public LabelGui[] member;
	public void SetData (int id)
	{
		HeroInfor heroInfor = StaticLOLDefends.listHeroInfor [id];
		member[0].setText(heroInfor.name);
		member[0].Build();
		member[1].setText(heroInfor.dame);
		member[1].Build();
		member[2].setText(heroInfor.speed);
		member[2].Build();
		member[3].setText(heroInfor.ability);
		member[3].Build();

	}
}
