/*
 * Checks the two selection menus from a fresh start: only unlocked level buttons load GamePlay,
 * and the red vehicle costs 5000 Cash once.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void LevelSelectionOpensOnlyUnlockedLevels ()
	{
		Fresh("LevelSelection");
		Assert.Equal(1, PlayerPrefs.GetInt("LevelOpen"));
		// Only level 1 is open, so clicking 3 stays on this scene.
		Run("click 3");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		// rite and left page between the lev and secpart1 sections.
		Run("click rite");
		Assert.True(Active("secpart1"));
		Assert.False(Active("lev"));
		Run("click left", "click 1");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
	}

	[Fact]
	public void VehicleSelectionSwitchesAndSellsTheRedVehicleForCash ()
	{
		Fresh("VehicleSelection");
		Run("click left");
		Assert.True(Active("red"));
		Assert.False(Active("yellow"));
		Assert.Equal("5000$", Get<TextMesh>("price").text);
		Run("click buy");
		Assert.True(Active("cashdialog"));
		// With no cash, buy shows the dialog and leaves the status at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("redtruckstatus"));
		Run("click okbutton", "click right");
		Assert.False(Active("cashdialog"));
		Assert.True(Active("yellow"));
		Assert.Equal("0$", Get<TextMesh>("price").text);

		// 6200 minus the 5000 price leaves 1200, and a second buy charges nothing.
		PlayerPrefs.SetInt("Cash", 6200);
		Run("click left", "click buy", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("redtruckstatus"));
		Assert.Equal(1200, PlayerPrefs.GetInt("Cash"));
		Assert.Equal("1200$", Get<TextMesh>("cash").text);
		Run("click buy");
		Assert.Equal(1200, PlayerPrefs.GetInt("Cash"));
		Run("click select");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}
}
