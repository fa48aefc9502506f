/*
 * Lays out a fixed set of point objects along a path and colours them by completion. Each point
 * object takes the x and z of its position, keeps its own height, and faces the next position.
 * When there are fewer positions than points, the extra point objects stack on the last position.
 */
using UnityEngine;
using System.Collections.Generic;

public class LineEffect : MonoBehaviour
{
	[SerializeField] private GameObject[] _points;
	[SerializeField] private Color[] _colors;

	public void Init(List<Vector3> positions, bool completed)
	{
		for (int i = 0; i < _points.Length; i++) {
			var k = i < positions.Count ? i : positions.Count - 1;
			_points[i].transform.position = new Vector3(positions[k].x, _points[i].transform.position.y, positions[k].z);

			var nextIndex = k + 1 < positions.Count ? k + 1 : k;
			var direction = positions[nextIndex] - positions[k];
			if (nextIndex > k) {
				var forward = Vector3.RotateTowards(_points[i].transform.forward, direction, Mathf.PI, 0);
				_points[i].transform.rotation = Quaternion.LookRotation(forward);
				_points[i].transform.Rotate(new Vector3(-90, -90, 0));
			} else {
				// The last position has no next direction, so the previous point's rotation is
				// copied. With 5 points and 3 positions, points 2, 3 and 4 copy from points 1, 2
				// and 3.
				_points[i].transform.rotation = _points[i > 1 ? i - 1 : i].transform.rotation;
			}
		}

		SetColor(completed);

	}

	private void SetColor(bool completed)
	{
		var renderers = GetComponentsInChildren<Renderer>();
		foreach (var renderer in renderers) {
			// Uses colour index 1 when completed and 0 otherwise. renderer.material gives each
			// renderer its own material instance.
			renderer.material.color = _colors[completed ? 1 : 0];
		}
	}
}
