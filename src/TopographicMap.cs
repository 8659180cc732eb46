using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Cell grid of the current map (rows along z, columns along x) with CellTracking's cell types,
/// telling EnemySpawnController where generated turrets can stand. It is read from the map's
/// topographic table on first use in each level. Format: column and row counts (ints), left x, near z,
/// cell width, cell height, ground y and water y (floats), then the cell types row by row (ints)
/// (Utils.ReadInt / ReadFloat).
/// </summary>
public class TopographicMap
{
	private static AdventureController loadedFor;
	private static int columns;
	private static int rows;
	private static float left;
	private static float near;
	private static float cellWidth;
	private static float height;
	private static float groundY;
	private static float waterY;
	private static int[] cells;

	public static float cellHeight
	{
		get
		{
			Load();
			return height;
		}
	}

	/// <summary>
	/// True when z lies on the map's rows.
	/// </summary>
	public static bool canPutOnMap(float z)
	{
		Load();
		return z >= near && z < near + rows * height;
	}

	/// <summary>
	/// A random free ground or half-water cell between zMin and zMax, which is then taken.
	/// </summary>
	public static TopographicEnemyInfo FindGroundEnemyPosition(float zMin, float zMax)
	{
		return FindPosition(zMin, zMax, CellTracking.CELL_FREE, groundY, 0);
	}

	/// <summary>
	/// A random sea or half-water cell between zMin and zMax, at least border columns from the
	/// sides of the map, which is then taken.
	/// </summary>
	public static TopographicEnemyInfo FindWaterEnemyPosition(float zMin, float zMax, int border)
	{
		return FindPosition(zMin, zMax, CellTracking.CELL_SEA, waterY, border);
	}

	private static TopographicEnemyInfo FindPosition(float zMin, float zMax, int cellType, float y, int border)
	{
		Load();
		List<int> found = new List<int>();
		int firstRow = Mathf.Max(0, Mathf.FloorToInt((zMin - near) / height));
		int lastRow = Mathf.Min(rows - 1, Mathf.FloorToInt((zMax - near) / height));
		for (int row = firstRow; row <= lastRow; row++)
		{
			for (int column = border; column < columns - border; column++)
			{
				int type = cells[row * columns + column];
				if (type == cellType || type == CellTracking.CELL_A_HAFT_WATER)
				{
					found.Add(row * columns + column);
				}
			}
		}
		TopographicEnemyInfo info = new TopographicEnemyInfo();
		if (found.Count > 0)
		{
			int cell = found[GameCore.Instance.RandomRange(0, found.Count)];
			info.reqFigurant = cells[cell] == CellTracking.CELL_A_HAFT_WATER;
			info.placePos = new Vector3(left + (cell % columns + 0.5f) * cellWidth, y, near + (cell / columns + 0.5f) * height);
			cells[cell] = CellTracking.CELL_ENEMY_STAY;
		}
		return info;
	}

	private static void Load()
	{
		if (loadedFor == AdventureController.instance)
		{
			return;
		}
		loadedFor = AdventureController.instance;
		MemoryStream stream = new MemoryStream(GameCore.Instance.resources.myBinary[DataConst.ID_TEXTASSET_TOPOGRAPHIC_MAP.ID].bytes);
		BinaryReader reader = new BinaryReader(stream);
		columns = Utils.ReadInt(reader);
		rows = Utils.ReadInt(reader);
		left = Utils.ReadFloat(reader);
		near = Utils.ReadFloat(reader);
		cellWidth = Utils.ReadFloat(reader);
		height = Utils.ReadFloat(reader);
		groundY = Utils.ReadFloat(reader);
		waterY = Utils.ReadFloat(reader);
		cells = new int[columns * rows];
		for (int i = 0; i < cells.Length; i++)
		{
			cells[i] = Utils.ReadInt(reader);
		}
		stream.Close();
	}
}
