/*
 * Converts a dynamic location object into typed geometry plus three identifier strings. The two
 * contours become Vector arrays, and deploy becomes an array of Vector arrays. Each point is built
 * by passing the raw element to the Vector constructor. Every array is filled from its last index
 * down, so element order matches the source, and the arrays are returned by reference from
 * getter-only properties.
 */
using System;
using haxe.lang;

using lanvetor.evtedor.vector;

namespace lanvetor.evtedor.defData {
	public class LocationDef {
		public LocationDef(object value) {
			// battleContour and buildContour must each be a Haxe Array. A null field makes the
			// .length read throw NullReferenceException, and any other type fails the cast.
			global::haxe.root.Array battleArray = ((global::haxe.root.Array) (Runtime.getField(value, "battleContour", 424616834, true)) );
			int battleLength = battleArray.length;
			lanvetor.evtedor.vector.Vector[] battlePoints = new lanvetor.evtedor.vector.Vector[battleLength];
			while (battleLength-- > 0) {
				battlePoints[battleLength] = new lanvetor.evtedor.vector.Vector(battleArray.__get(battleLength));
			}
			_battleContour = battlePoints;
			global::haxe.root.Array buildArray = ((global::haxe.root.Array) (Runtime.getField(value, "buildContour", 735533132, true)) );
			int buildLength = buildArray.length;
			lanvetor.evtedor.vector.Vector[] buildPoints = new lanvetor.evtedor.vector.Vector[buildLength];
			while (buildLength-- > 0) {
				buildPoints[buildLength] = new lanvetor.evtedor.vector.Vector(buildArray.__get(buildLength));
			}
			_buildContour = buildPoints;
			global::haxe.root.Array deployArray = ((global::haxe.root.Array) (Runtime.getField(value, "deploy", 1837295143, true)) );
			int deployLength = deployArray.length;
			// deploy is jagged: the outer array holds one Vector[] per path, and paths may differ
			// in length. For example, [[p, q], [r]] gives deploy[0].Length 2 and deploy[1].Length
			// 1.
			lanvetor.evtedor.vector.Vector[][] deployPaths = new lanvetor.evtedor.vector.Vector[deployLength][];
			while (deployLength-- > 0) {
				// Each element of deploy must itself be a Haxe Array of points, or the cast
				// throws. An empty path becomes a zero-length Vector[].
				global::haxe.root.Array pathArray = ((global::haxe.root.Array) (deployArray.__get(deployLength)) );
				int pathLength = pathArray.length;
				lanvetor.evtedor.vector.Vector[] pathPoints = new lanvetor.evtedor.vector.Vector[pathLength];
				while (pathLength-- > 0) {
					pathPoints[pathLength] = new lanvetor.evtedor.vector.Vector(pathArray.__get(pathLength));
				}
				deployPaths[deployLength] = pathPoints;
			}
			_deploy = deployPaths;
			// The three strings are converted with Runtime.toString only after all arrays are
			// built, so a failure in the geometry stops construction before they are read.
			_deployType = Runtime.toString(Runtime.getField(value, "deployType", 745579649, true));
			_prefabId = Runtime.toString(Runtime.getField(value, "prefabId", 1744026495, true));
			_terrainType = Runtime.toString(Runtime.getField(value, "terrainType", 1966229775, true));
		}
		
		public lanvetor.evtedor.vector.Vector[] battleContour {
			get { return _get_battleContour(); }
		}
		
		public lanvetor.evtedor.vector.Vector[] buildContour {
			get { return _get_buildContour(); }
		}
		
		public lanvetor.evtedor.vector.Vector[][] deploy {
			get { return _get_deploy(); }
		}
		
		public string deployType {
			get { return _get_deployType(); }
		}
		
		public string prefabId {
			get { return _get_prefabId(); }
		}
		
		public string terrainType {
			get { return _get_terrainType(); }
		}
		
		protected lanvetor.evtedor.vector.Vector[] _battleContour;
		protected lanvetor.evtedor.vector.Vector[] _buildContour;
		protected lanvetor.evtedor.vector.Vector[][] _deploy;
		protected string _deployType;
		protected string _prefabId;
		protected string _terrainType;
		
		protected lanvetor.evtedor.vector.Vector[] _get_battleContour() {
			return this._battleContour;
		}
		
		protected lanvetor.evtedor.vector.Vector[] _get_buildContour() {
			return this._buildContour;
		}
		
		protected lanvetor.evtedor.vector.Vector[][] _get_deploy() {
			return this._deploy;
		}
		
		protected string _get_deployType() {
			return this._deployType;
		}
		
		protected string _get_prefabId() {
			return this._prefabId;
		}
		
		protected string _get_terrainType() {
			return this._terrainType;
		}
		
	}
}
