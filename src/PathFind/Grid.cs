/*
 * Builds one path node per tile and lists a node's in-bounds neighbours, diagonals included.
 */
using System.Collections.Generic;

namespace PathFind {
	/// <summary>
	/// The housing tiles as path-finding nodes: a tile a building stands on is blocked.
	/// </summary>
	public class Grid {
		public Node[,] nodes;
		int gridSizeX;
		int gridSizeY;

		public Grid(int width, int height, HousingTileInfo[,] tiles) {
			gridSizeX = width;
			gridSizeY = height;
			nodes = new Node[width, height];
			for(int x = 0 ; x < width ; x++) {
				for(int y = 0 ; y < height ; y++) {
					// True only for tiles with ObjUID 0; tiles must cover at least width by
					// height.
					nodes[x, y] = new Node(tiles[x, y].ObjUID == 0, x, y, 1f);
				}
			}
		}

		public List<Node> GetNeighbours(Node node) {
			List<Node> neighbours = new List<Node>();
			for(int x = -1 ; x <= 1 ; x++) {
				for(int y = -1 ; y <= 1 ; y++) {
					if(x == 0 && y == 0) {
						continue;
					}
					int checkX = node.gridX + x;
					int checkY = node.gridY + y;
					// Blocked nodes stay in the list: a corner gets 3 neighbours, an edge node 5,
					// an inner node 8.
					if(checkX >= 0 && checkX < gridSizeX && checkY >= 0 && checkY < gridSizeY) {
						neighbours.Add(nodes[checkX, checkY]);
					}
				}
			}
			return neighbours;
		}
	}
}
