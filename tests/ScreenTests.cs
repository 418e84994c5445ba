using UnityEngine;
using Xunit;

public class ScreenTests : Scene
{
	[Fact]
	public void LoadingScreenLoadsNextSceneOnSixthGuiPass()
	{
		int built = -1;
		Engine.scenes.Add(() => Add<gui_loading_screen>("loading"));
		Engine.scenes.Add(() => built = Application.loadedLevel);
		Engine.LoadScene(0);

		Engine.Frames(5);
		Assert.True(Drawn("Loading..."));
		Assert.Equal(-1, built);
		Engine.Frame();
		Assert.Equal(1, built);
	}
}
