using System.Collections.Generic;
using UnityEngine;

namespace Hexagon
{
	/// <summary>
	/// The town's path finder on a grid of hexagon cells (pointy top, CellSize from centre to corner) on the ground
	/// plane. No town cell is blocked, so a path steps through the cells on the line to the goal.
	/// </summary>
	public class Manager
	{
		public const float CellSize = 1f;

		/// <summary>
		/// The path holds the cell centres after the start cell; with bToGoal its last point is the
		/// goal itself rather than its cell's centre. False when start and goal share a cell.
		/// </summary>
		public bool FindPath(Vector3 start, Vector3 goal, out List<Vector3> path, bool bToGoal)
		{
			path = new List<Vector3>();
			Vector3 a = ToCube(start);
			Vector3 b = ToCube(goal);
			int n = (int)Mathf.Max(Mathf.Abs(a.x - b.x), Mathf.Max(Mathf.Abs(a.y - b.y), Mathf.Abs(a.z - b.z)));
			for (int i = 1; i <= n; i++)
			{
				Vector3 cube = Round(Vector3.Lerp(a, b, (float)i / n));
				Vector3 centre = new Vector3(CellSize * 1.7320508f * (cube.x + cube.z * 0.5f), start.y, CellSize * 1.5f * cube.z);
				path.Add(bToGoal && i == n ? goal : centre);
			}
			return n > 0;
		}

		static Vector3 ToCube(Vector3 pos)
		{
			float q = (pos.x * 0.5773503f - pos.z * 0.3333333f) / CellSize;
			float r = pos.z * 0.6666667f / CellSize;
			return Round(new Vector3(q, -q - r, r));
		}

		static Vector3 Round(Vector3 cube)
		{
			float x = (float)System.Math.Round(cube.x);
			float y = (float)System.Math.Round(cube.y);
			float z = (float)System.Math.Round(cube.z);
			float dx = Mathf.Abs(x - cube.x);
			float dy = Mathf.Abs(y - cube.y);
			float dz = Mathf.Abs(z - cube.z);
			if (dx > dy && dx > dz)
			{
				x = -y - z;
			}
			else if (dy > dz)
			{
				y = -x - z;
			}
			else
			{
				z = -x - y;
			}
			return new Vector3(x, y, z);
		}
	}
}
