using UnityEngine;
using Xunit;

public class GridTests : SceneTest
{
	[Fact]
	public void Smoke()
	{
		Start(1);
		Assert.NotNull(GameObject.Find("Tile 0,0"));
	}
}
