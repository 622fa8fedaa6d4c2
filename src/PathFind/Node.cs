namespace PathFind {
	/// <summary>
	/// One grid tile with the A* costs of the last search; penalty scales the cost of stepping
	/// onto it.
	/// </summary>
	public class Node {
		public bool walkable;
		public int gridX;
		public int gridY;
		public float penalty;

		public int gCost;
		public int hCost;
		public Node parent;

		public Node(bool _walkable, int _gridX, int _gridY, float _penalty) {
			walkable = _walkable;
			gridX = _gridX;
			gridY = _gridY;
			penalty = _penalty;
		}

		public int fCost {
			get { return gCost + hCost; }
		}
	}
}
