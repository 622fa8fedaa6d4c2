using System;
using System.Collections.Generic;
using UnityEngine;

namespace PathFind {
	public class Pathfinding {
		/// <summary>
		/// Returns the steps after the start up to and including the target. It is empty when no
		/// path exists or when start equals target.
		/// </summary>
		public static List<Point> FindPath(Grid grid, Point startPos, Point targetPos) {
			List<Node> result = _ImpFindPath(grid, startPos, targetPos);

			List<Point> ret = new List<Point>();
			if(result != null) {
				foreach(Node n in result) {
					ret.Add(new Point(n.gridX, n.gridY));
				}
			}
			return ret;
		}

		static List<Node> _ImpFindPath(Grid grid, Point startPos, Point targetPos) {
			Node startNode = grid.nodes[startPos.x, startPos.y];
			Node targetNode = grid.nodes[targetPos.x, targetPos.y];

			List<Node> openSet = new List<Node>();		//열린 리스트
			HashSet<Node> closedSet = new HashSet<Node>();	//닫힌 리스트

			openSet.Add(startNode);	//시작 지점을 오픈 리스트에 먼저 추가

			//열린 리스트에 노드가 없을 때까지 반복
			while(openSet.Count > 0) {
				// Linear scan for the open node with the lowest f, breaking ties by lower h, so
				// each pick costs O(open set size).
				Node node = openSet[0];
				for(int i = 1 ; i < openSet.Count ; i++) {
					if(openSet[i].fCost < node.fCost
						|| openSet[i].fCost == node.fCost && openSet[i].hCost < node.hCost) {		//f값이 더 작거나, f값이 같은데 h값이 더 작은 경우
						node = openSet[i];
					}
				}
				openSet.Remove(node);
				closedSet.Add(node);
				if(node == targetNode) {
					//경로가 있을 경우 해당 경로를 리턴해준다.
					return RetracePath(grid, startNode, targetNode);
				}

				//현재 노드와 이웃한 노드들을 가져오는 반복문
				foreach(Node neighbour in grid.GetNeighbours(node)) {
					//이동할 수 없는 노드거나 닫힌 리스트에 노드가 있는 경우 패스
					if(!neighbour.walkable || closedSet.Contains(neighbour)) {
						continue;
					}

					// Step cost is the octile distance times the neighbour's penalty scaled by 10
					// and truncated to int; a diagonal onto penalty 1.5 costs 14*15 = 210.
					int newMovementCostToNeighbour = node.gCost + GetDistance(node, neighbour) * (int)(10 * neighbour.penalty);
					if(newMovementCostToNeighbour < neighbour.gCost || !openSet.Contains(neighbour)) {
						neighbour.gCost = newMovementCostToNeighbour;
						neighbour.hCost = GetDistance(neighbour, targetNode);
						neighbour.parent = node;

						if(!openSet.Contains(neighbour)) {
							openSet.Add(neighbour);
						}
					}
				}
			}
			return null;
		}


		//경로 저장 함수
		static List<Node> RetracePath(Grid grid, Node startNode, Node endNode) {
			List<Node> path = new List<Node>();

			Node currNode = endNode;

			//시작 지점일때 까지 parent 정보를 이용하여 경로 재설정
			while(currNode != startNode) {
				path.Add(currNode);
				currNode = currNode.parent;
			}
			path.Reverse();
			return path;
		}

		//거리 연산 함수
		static int GetDistance(Node nodeA, Node nodeB) {
			// Octile distance: 10 per straight step, 14 per diagonal. Offset (3,1) gives 14*1 +
			// 10*2 = 34.
			int dstX = Mathf.Abs(nodeA.gridX - nodeB.gridX);
			int dstY = Mathf.Abs(nodeA.gridY - nodeB.gridY);

			if(dstX > dstY) {
				return 14 * dstY + 10 * (dstX - dstY);
			}
			return 14 * dstX + 10 * (dstY - dstX);
		}
	}
}
