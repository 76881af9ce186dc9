/*
 * Checks saved settings: sound and music start on and a stored 1 turns them off, while the cash
 * and medikit setters add signed amounts, floored at zero.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ConstantsTests
{
	[Fact]
	public void SoundAndMusicAreOnByDefaultAndOffWhenSavedSo()
	{
		PlayerPrefs.DeleteAll();
		Assert.True(Constants.isSoundOn());
		Assert.True(Constants.isMusicOn());
		Constants.setSound(1);
		Constants.setMusic(1);
		Assert.False(Constants.isSoundOn());
		Assert.False(Constants.isMusicOn());
	}

	[Fact]
	public void CashAndMedikitsAddSignedAndNeverGoBelowZero()
	{
		PlayerPrefs.DeleteAll();
		Constants.SetTotalCash(10);
		Constants.SetTotalCash(-3);
		Assert.Equal(7, Constants.GetTotalCash());
		Constants.SetTotalCash(-30);
		Assert.Equal(0, Constants.GetTotalCash());
		Constants.SetTotalMediPack(2);
		Constants.SetTotalMediPack(-5);
		Assert.Equal(0, Constants.GetTotalMediPack());
	}
}
