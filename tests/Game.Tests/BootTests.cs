using UnityEngine;
using Xunit;

// J1 boot and J2 login, from the program's start.
public class BootTests
{
	public BootTests() { Harness.Fresh(); }

	[Fact]
	public void BootDownloadsTheDataAndReachesTheMainMenu()
	{
		Harness.Boot();
		Assert.Equal("MenuManager", Application.loadedLevelName);
		Assert.NotNull(GameInstance.bundleBinary);
		Assert.NotNull(TextResource.Instance);
	}

	[Fact]
	public void ReturningGuestLogsInDuringBootAndOpensTheWorldMap()
	{
		Harness.Menu();
		Assert.True(GameLoop.instance.IsLogonSuccess());
	}
}
