namespace PathFind {
	/// <summary>
	/// A tile position on the path-finding grid.
	/// </summary>
	public class Point {
		public int x;
		public int y;

		public Point(int iX, int iY) {
			x = iX;
			y = iY;
		}
	}
}
