using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The start and its typed commands, and the Test scene.</summary>
public class HostTests
{
	[Fact]
	public void CommandsDriveTheMenuAndRefuseWhatIsNotThere()
	{
		Play.Start(saved: Play.Helped("LOLDefendsFirstTime_BRARETO", "True"));
		Assert.Equal("Menu", Game.Command("scene"));
		Assert.Equal("no active object at 'Shop'", Game.Command("click Shop"));
		Assert.StartsWith("bad number", Game.Command("wait soon"));
		Assert.StartsWith("bad numbers", Game.Command("tap 1"));
		Assert.StartsWith("unknown command", Game.Command("jump"));
		Assert.True(Play.Active("Title"));
		Play.Do("click Play", "click ItemShop", "click ItemIcons/13");
		string shown = Game.Command("show Shop");
		Assert.Contains("\"" + StaticLOLDefends.listItemInfor[13].describe + "\"", shown);
		Assert.Contains("ShopDiamonds @-1,3.6 \"100\"", shown);
	}

	[Fact]
	public void TestSceneFiresAFanOfFiveBulletsAtATap()
	{
		Play.Start("Test");
		Play.Do("tap 960 600", "wait 0.2");
		List<float> angles = new List<float>();
		foreach (GameObject root in Engine.Roots())
		{
			if (root.name.StartsWith("Bullet"))
			{
				// Ten units a second from the origin: 2 units out after 0.2 s, each at its angle.
				Vector3 p = root.transform.position;
				Assert.Equal(2f, Vector2.Distance(p, Vector2.zero), 1);
				angles.Add((float)System.Math.Round((System.Math.Atan2(p.y, p.x) - System.Math.Atan2(2.5, 4)) * 180 / System.Math.PI));
			}
		}
		angles.Sort();
		Assert.Equal(new List<float> { -12, -5, 0, 5, 12 }, angles);
	}
}
