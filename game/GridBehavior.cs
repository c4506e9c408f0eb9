using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

/**
 * Builds the level's grid from its Tiled map in Resources/Levels and starts the level
 */
public class GridBehavior : MonoBehaviour
{
	/** Level whose map is built */
	public static int levelToLoad = 1;
	/** Set once the level is solved */
	public static bool levelDone;
	/** Tile (x, y) stands at (gridOffset.x + x, 0, -gridOffset.z - y); the grid is centred */
	public static Vector3 gridOffset;
	/** The level's solution flags, hidden until the hint button shows them */
	public static List<GameObject> solutionFlags = new List<GameObject>();

	/** Tiles by row, then column */
	private GameObject[,] tiles = new GameObject[0, 0];

	/**
	 * The level has a solution to show
	 */
	public static bool ShowSolution()
	{
		return solutionFlags.Count > 0;
	}

	void Awake()
	{
		levelDone = false;
		solutionFlags.Clear();

		TextAsset level = Resources.Load("Levels/level" + levelToLoad) as TextAsset;
		if (level == null)
		{
			Debug.LogError("No map for level " + levelToLoad);
			return;
		}
		XElement map = XElement.Parse(level.text);
		int width = (int)map.Attribute("width");
		int height = (int)map.Attribute("height");
		gridOffset = new Vector3(-(width - 1) / 2f, 0, -(height - 1) / 2f);

		List<TileSet> tileSets = map.Elements("tileset").Select(set => CreateTileSet(
			(string)set.Attribute("name"), (int)set.Attribute("firstgid"), (int)set.Attribute("tilecount"))).ToList();

		tiles = new GameObject[height, width];
		for (int y = 0; y < height; y++)
		{
			for (int x = 0; x < width; x++)
			{
				GameObject tile = new GameObject("Tile " + x + "," + y);
				tile.transform.parent = transform;
				tile.transform.position = new Vector3(gridOffset.x + x, 0, -gridOffset.z - y);
				TilePropertiesBehaviour properties = tile.AddComponent<TilePropertiesBehaviour>();
				properties.x = x;
				properties.y = y;
				tile.AddComponent<InfluenceBehaviour>();
				tiles[y, x] = tile;
			}
		}

		foreach (XElement layer in map.Elements("layer"))
		{
			string[] gids = ((string)layer.Element("data")).Split(',');
			for (int i = 0; i < gids.Length; i++)
			{
				int gid = int.Parse(gids[i].Trim());
				if (gid == 0)
					continue;
				// The tile set holding a gid is the one with the highest first gid not above it.
				TileSet tileSet = tileSets.Where(set => set.GetFirstGid() <= gid).OrderBy(set => set.GetFirstGid()).Last();
				Place(tileSet.GetTileInfo(gid), tiles[i / width, i % width]);
			}
		}

		for (int y = 0; y < height; y++)
		{
			for (int x = 0; x < width; x++)
			{
				tiles[y, x].GetComponent<TilePropertiesBehaviour>().tileProperties.SetNeighbours(
					GetTileOrNull(y - 1, x), GetTileOrNull(y, x + 1), GetTileOrNull(y + 1, x), GetTileOrNull(y, x - 1));
				// Tiles are drawn as one combined mesh, so their own renderers are off.
				SetOwnRenderers(tiles[y, x], false);
			}
		}
	}

	void Start()
	{
		Analytics.LevelStarted();
		CameraController.gameIsPaused = false;
	}

	static TileSet CreateTileSet(string name, int firstGid, int numberOfTiles)
	{
		switch (name)
		{
			case "Mountain": return new MountainTileSet(firstGid, numberOfTiles);
			case "GameElement": return new GameElementTileSet(firstGid, numberOfTiles);
			case "Fluff": return new FluffTileSet(firstGid, numberOfTiles);
			case "Solution": return new SolutionTileSet(firstGid, numberOfTiles);
		}
		Debug.LogError("Unknown tile set " + name);
		return new TileSet(firstGid, numberOfTiles);
	}

	/**
	 * Puts the tile's prefab, turned by its angle and tinted by its colour, on the grid tile
	 */
	void Place(TileInfo info, GameObject tile)
	{
		// Skipped slots hold nothing.
		if (info == null)
			return;
		if (info.prefab == null)
		{
			Debug.LogError("Missing prefab for a " + info.type + " tile");
			return;
		}
		GameObject element = (GameObject)Instantiate(info.prefab, tile.transform.position, Quaternion.Euler(0, info.angle, 0));
		element.transform.parent = tile.transform;
		if (info.elementColor != TileInfo.ElementColor.None)
		{
			foreach (MeshRenderer elementRenderer in element.GetComponentsInChildren<MeshRenderer>())
				elementRenderer.material.color = info.elementColor == TileInfo.ElementColor.Red ? Color.red : Color.blue;
		}

		TileProperties properties = tile.GetComponent<TilePropertiesBehaviour>().tileProperties;
		if (info.type == TileInfo.Type.Mountain)
			properties.SetHeight(info.height);
		if (info.type == TileInfo.Type.Endpoint)
			properties.SetEndpoint(true);
		if (info.type == TileInfo.Type.Solution)
		{
			element.SetActiveRecursively(false);
			solutionFlags.Add(element);
		}
	}

	GameObject GetTileOrNull(int y, int x)
	{
		if (y < 0 || x < 0 || y >= tiles.GetLength(0) || x >= tiles.GetLength(1))
			return null;
		return tiles[y, x];
	}

	public GameObject GetTile(int y, int x)
	{
		return tiles[y, x];
	}

	/**
	 * Takes the tile out of the combined mesh, so its own renderers draw it
	 */
	public void RemoveTileFromCombine(int y, int x)
	{
		SetOwnRenderers(tiles[y, x], true);
	}

	static void SetOwnRenderers(GameObject tile, bool on)
	{
		foreach (MeshRenderer tileRenderer in tile.GetComponentsInChildren<MeshRenderer>())
			tileRenderer.enabled = on;
	}
}
