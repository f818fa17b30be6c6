/*
 * Plays a flipbook on material, stepping every 0.08 seconds through an h-by-l grid of cells, left
 * to right and then top to bottom, and wrapping after h*l cells.
 */
using UnityEngine;

public class SequenceMap : MonoBehaviour {
		public int h;
		public int l;
		public Material material;
		
		private float t = 0f;
		private int index = 0;
		void Update() {
			t += Time.deltaTime;
			if (t > 0.08f) {
				t = 0f;
				index++;
				if (index > h * l -1) {
					index = 0;
				}
				Vector2 cellSize = new Vector2(1f / h, 1f / l);
				int column = index % h;
				int row = index / h;
				// With h=4, l=2 and index 5, the cell is column 1, row 1, so the offset is (0.25,
				// 0), the second cell of the bottom row; y is measured up from the texture's
				// bottom edge.
				Vector2 offset = new Vector2(column * cellSize.x, 1 - cellSize.y - row * cellSize.y);
				material.SetTextureOffset("_MainTex", offset);
				material.SetTextureScale("_MainTex", cellSize);
			}
		}
}
