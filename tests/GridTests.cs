/*
 * Checks the level grid: the level 1 tile layout and decoration, neighbour, height and endpoint
 * queries, influence opposites, solution flags and the combined-mesh renderers. It also checks how
 * a TileSet fills its slots and reports overflow, how a tiny map is loaded from a temporary Levels
 * folder, and the Bezier control points over neighbouring tiles. T and R take x then y, while the
 * grid's own calls take the row first.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class GridTests : SceneTest
{
	GridBehavior grid;

	/// <summary>
	/// GetTile takes the row (y) first, so T swaps the arguments. T(3, 2) is the object named "Tile
	/// 3,2".
	/// </summary>
	GameObject T(int x, int y) { return grid.GetTile(y, x); }

	MeshRenderer R(int x, int y) { return T(x, y).GetComponentInChildren<MeshRenderer>(); }

	class Set : TileSet
	{
		/// <summary>
		/// The set starts at id 5 and holds three slots, 5 to 7. Skip leaves id 6 empty, and the
		/// fourth push (the Fluff tile) overflows, logging the error that TileSetRules expects.
		/// </summary>
		public Set() : base(5, 3) { }
		protected override void FillTiles()
		{
			// The last number counts quarter turns: 3 gives an angle of 270 here and 1 gives 90
			// for the trigger. The number before it is the height.
			Push(TileInfo.Type.Mountain, null, 1, 3);
			Skip();
			Push(TileInfo.Type.Trigger, null, 0, 1, TileInfo.ElementColor.Red);
			Push(TileInfo.Type.Fluff, null, 0, 0);
		}
	}

	[Fact]
	public void Level1Grid()
	{
		GameScene.Load(1);
		grid = Part<GridBehavior>("Grid");
		Assert.Equal("Tile 3,2", T(3, 2).name);
		// World x is the column minus 2.5 and world z is 2 minus the row. So tile 3,2 sits at
		// (0.5, 0, 0) and tile 0,4 at (-2.5, 0, -2).
		Assert.Equal(new Vector3(0.5f, 0, 0), T(3, 2).transform.position);
		Assert.Equal(new Vector3(-2.5f, 0, -2), T(0, 4).transform.position);
		string[] names = { "ShipSpawn", "high_c90_mountain", "low_c90_mountain", "house1", "pond", "Whirlwind", "trigger" };
		int[,] at = { { 0, 0 }, { 1, 1 }, { 4, 1 }, { 5, 3 }, { 4, 4 }, { 3, 3 }, { 2, 2 } };
		float[] angles = { 90, 0, 180, 0, 270, 0, 0 };
		for (int i = 0; i < names.Length; i++)
		{
			MeshRenderer r = R(at[i, 0], at[i, 1]);
			Assert.Equal(names[i] + "(Clone)", r.gameObject.name);
			Assert.Equal(T(at[i, 0], at[i, 1]).transform, r.transform.parent);
			Assert.Equal(new Vector3(0, angles[i], 0), r.transform.eulerAngles);
		}
		Assert.Equal(Color.red, R(0, 0).sharedMaterial.color);
		Assert.Equal(Color.blue, R(5, 2).sharedMaterial.color);
		Assert.Equal(Color.white, R(2, 2).sharedMaterial.color);
		// A single transform means the tile has no child model at all.
		Assert.Single(T(3, 0).GetComponentsInChildren<Transform>());

		TileProperties p = T(1, 1).GetComponent<TilePropertiesBehaviour>().tileProperties;
		// Neighbours come in the order up, right, down, left (y-1, x+1, y+1, x-1). A corner tile
		// keeps four slots, with null where there is no tile.
		Assert.Equal(new[] { T(1, 0), T(2, 1), T(1, 2), T(0, 1) }, p.GetNeighbours());
		Assert.Equal(new GameObject[] { null, T(1, 0), T(0, 1), null }, T(0, 0).GetComponent<TilePropertiesBehaviour>().tileProperties.GetNeighbours());
		Assert.Equal(2, p.GetHeight());
		Assert.Equal(0, T(0, 0).GetComponent<TilePropertiesBehaviour>().tileProperties.GetHeight());
		Assert.True(T(5, 0).GetComponent<TilePropertiesBehaviour>().tileProperties.IsEndpoint());
		Assert.False(T(0, 0).GetComponent<TilePropertiesBehaviour>().tileProperties.IsEndpoint());

		InfluenceBehaviour inf = T(1, 1).GetComponent<InfluenceBehaviour>();
		// The opposite is the neighbour on the far side of this tile. A tile that is not a
		// neighbour, a null argument, or a far side outside the grid all give null.
		Assert.Equal(T(2, 1), inf.GetOpposite(T(0, 1)));
		Assert.Equal(T(1, 2), inf.GetOpposite(T(1, 0)));
		Assert.Null(inf.GetOpposite(T(3, 3)));
		Assert.Null(T(0, 0).GetComponent<InfluenceBehaviour>().GetOpposite(T(1, 0)));
		Assert.Null(T(0, 0).GetComponent<InfluenceBehaviour>().GetOpposite(null));

		Assert.Equal(2, GridBehavior.solutionFlags.Count);
		Assert.False(GridBehavior.solutionFlags[0].active);
		Assert.Equal(T(1, 0).transform, GridBehavior.solutionFlags[0].transform.parent);
		Assert.Equal(new Vector3(0, 180, 0), GridBehavior.solutionFlags[0].transform.eulerAngles);

		// Every model renderer starts disabled. Removing row 1, column 4 from the combine enables
		// that tile's renderer only.
		Assert.All(grid.GetComponentsInChildren<MeshRenderer>(), r => Assert.False(r.enabled));
		grid.RemoveTileFromCombine(1, 4);
		Assert.True(R(4, 1).enabled);
		Assert.False(R(4, 2).enabled);
	}

	[Fact]
	public void TileSetRules()
	{
		Set s = new Set();
		Assert.Equal(TileInfo.Type.Mountain, s.GetTileInfo(5).type);
		Assert.Equal(270, s.GetTileInfo(5).angle);
		Assert.Equal(1, s.GetTileInfo(5).height);
		Assert.Null(s.GetTileInfo(6));
		Assert.Equal(TileInfo.ElementColor.Red, s.GetTileInfo(7).elementColor);
		Assert.Equal(90, s.GetTileInfo(7).angle);
		Assert.Equal(new[] { "Trying to push too much tiles into tileset" }, Host.errors);
		Host.errors.Clear();
		Assert.Equal(TileInfo.Type.Fluff, new FluffTileSet(1, 4).GetTileInfo(4).type);
		Assert.Empty(Host.errors);

		// The level is written as a 2 by 1 map in a temp folder that Resources.root points at, and
		// the folder is deleted at the end. Levels 7 and 9 differ only in whether their map file
		// exists.
		string dir = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(Path.Combine(dir, "Levels"));
		File.WriteAllText(Path.Combine(dir, "Levels", "level7.tmx"), "<map width=\"2\" height=\"1\"><tileset firstgid=\"1\" name=\"Fluff\" tilecount=\"64\"/><layer><data>7,0</data></layer></map>");
		Resources.root = dir;
		GridBehavior.levelToLoad = 7;
		Host.LoadScene("t", () => new GameObject("G").AddComponent<GridBehavior>());
		Assert.Equal(3, GameObject.Find("G").GetComponentsInChildren<Transform>().Length);
		Assert.Empty(Host.errors);
		GridBehavior.levelToLoad = 9;
		Host.LoadScene("t", () => new GameObject("G").AddComponent<GridBehavior>());
		Assert.Equal(new[] { "No map for level 9" }, Host.errors);
		Host.errors.Clear();
		Directory.Delete(dir, true);
	}

	[Fact]
	public void BezierOverGrid()
	{
		Start(1);
		grid = Part<GridBehavior>("Grid");
		InfluenceBehaviour inf = T(1, 1).GetComponent<InfluenceBehaviour>();
		// A straight pass from T(0,1) through T(1,1) to T(2,1) gives control points evenly spaced
		// in thirds along x, from -2 to -1, at z 1.
		Curve c = Bezier.GetCurve(new Curve(), inf, T(0, 1), T(1, 1), T(2, 1));
		Assert.Equal(new Vector3(-2, 0, 1), c.p0);
		Assert.Equal(new Vector3(-5 / 3f, 0, 1), c.p1);
		Assert.Equal(new Vector3(-4 / 3f, 0, 1), c.p2);
		Assert.Equal(new Vector3(-1, 0, 1), c.p3);
		// Turning toward T(1,2) ends the curve at (-1.5, 0, 0.5), halfway from the tile centre
		// toward the next row.
		c = Bezier.GetCurve(new Curve(), inf, T(0, 1), T(1, 1), T(1, 2));
		Assert.Equal(new Vector3(-9.5f / 6, 0, 1), c.p1);
		Assert.Equal(new Vector3(-1.5f, 0, 5.5f / 6), c.p2);
		Assert.Equal(new Vector3(-1.5f, 0, 0.5f), c.p3);
	}
}
