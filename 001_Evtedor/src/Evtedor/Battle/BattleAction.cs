/*
 * Models player-triggered battle actions. Create maps an action name to a nested subclass and
 * stamps that name on it. Click validates the tapped position and the energy cost before
 * forwarding the action to the battle logic state. All actions share static wiring set by
 * Initialize: the logic state, a listener told of each executed action, and a result callback.
 * Dispose clears that wiring, so Create and Click belong between those two calls. Most subclasses
 * only choose an effect type and whether they are Touchable; deploy and flare act once per squad
 * id passed through SetArgs.
 */
using System;
using UnityEngine;
using Evtedor.Battle.Fx;
using evtedor.battle;
using evtedor.battle.actions;
using Elravan.Log;

namespace Evtedor.Battle
{
	public abstract class BattleAction
	{
		public const string StartRetreatName = "startRetreat";
		public const string RetreatName = "retreat";
		public const string DeployName = "deploy";
		public const string DeployMarkName = "deployMark";
		public const string FlareName = "flare";
		public const string ArtilleryName = "artillery";
		public const string MedkitName = "medkit";
		public const string NapalmName = "napalm";
		public const string NapalmExplosionName = "napalmExplosion";
		public const string FreezeName = "freeze";
		public const string EnrageName = "enrage";
		public const string SmokeName = "smoke";
		public const string ParatroopsName = "paratroops";
		public const string TouchName = "touch";
		/// <summary>
		/// Create has no case for this name, so passing it there throws.
		/// </summary>
		public const string Win = "win";

		/// <summary>
		/// Static, so every action instance uses the state and callbacks from the latest Initialize
		/// call.
		/// </summary>
		private static evtedor.battle.State _battleState;
		private static OnBattleAction _onBattleAction;
		private static Action<BattleAction, BattleActionClickResult, int> _callback;

		public string Name { get; protected set; }

		public virtual BattleProjectileType Projectile { get { return BattleProjectileType.None; } }
		public Vector2? Coords { get; protected set; }
		abstract public BattleEffectType Effect { get; }
		public virtual bool Touchable { get { return false; } }
		public float? BoostRange { get; protected set; }

		/// <summary>
		/// Stores the coords, then either reports InvalidContour or NotEnoughEnergy and stops, or
		/// executes and reports Success. The squad value given to the callback is -1 because base
		/// actions carry no squad.
		/// </summary>
		public virtual void Click(Vector2 coords)
		{
			Coords = coords;

			if (!CheckContourPosition(coords))
			{
				_callback(this, BattleActionClickResult.InvalidContour, -1);
				return;			
			}

			if (!CheckActionCost(Name))
			{
				_callback(this, BattleActionClickResult.NotEnoughEnergy, -1);
				return;
			}

			ExecuteBattleAction(Name, coords.x, coords.y);
			_callback(this, BattleActionClickResult.Success, -1);
		}

		/// <summary>
		/// Runs the action in the logic state first, then notifies the listener with the same
		/// values, passing -1 for a missing arg and stamping the state's current time.
		/// </summary>
		private static void ExecuteBattleAction(string name, float posX, float posY, int? arg = null)
		{
			_battleState.execute(name, posX, posY, arg);
			_onBattleAction(name, posX, posY, arg ?? -1, _battleState.time);
		}

		protected bool CheckActionCost(string actionName, int arg = -1)
		{
			// Reads energy and cost from State.instance rather than the stored state. The arg lets
			// the cost depend on a squad, as DeployAction passes its squad id.
			var isEnoughEnergy = evtedor.battle.State.instance.getEnergy() >= evtedor.battle.State.instance.getActionCost(actionName, arg);
			if (!isEnoughEnergy)
			{
				Tracer.Log("Not enough energy for " + actionName, TagType.Battle);
			}

			return isEnoughEnergy;
		}
		protected bool CheckContourPosition(Vector2 coords)
		{
			var isValidPos = _battleState.isValidActionPos(coords.x, coords.y);
			if (!isValidPos)
			{
				Tracer.Log("Position " + coords +"is out of contour", TagType.Battle);
			}

			return isValidPos;
		}

		/// <summary>
		/// Must run before any Click and before an ArtilleryAction is created, because that
		/// constructor reads the stored state.
		/// </summary>
		public static void Initialize(evtedor.battle.State battleLogicState, OnBattleAction onBattleAction, Action<BattleAction, BattleActionClickResult, int> callback)
		{
			_battleState = battleLogicState;
			_onBattleAction = onBattleAction;
			_callback = callback;
		}

		public virtual void SetArgs(params object[] args) 
		{
		}

		public static void Dispose()
		{
			_battleState = null;
			_onBattleAction = null;
			_callback     = null;
		}
		/// <summary>
		/// Factory keyed by the constants above; Name is set to the given mode so that Click and
		/// the cost check use it. Any other string, including Win, throws.
		/// </summary>
		public static BattleAction Create(string mode)
		{
			switch (mode)
			{
				case StartRetreatName : return new StartRetreatAction() { Name = mode };
				case RetreatName : return new RetreatAction() { Name = mode };
				case DeployName : return new DeployAction() { Name = mode };
				case DeployMarkName : return new DeployMarkAction() { Name = mode };
				case FlareName : return new FlareAction() { Name = mode };
				case ArtilleryName : return new ArtilleryAction() { Name = mode };
				case MedkitName : return new MedkitAction() { Name = mode };
				case NapalmName : return new NapalmAction() { Name = mode };
				case NapalmExplosionName : return new NapalmExplosionAction() { Name = mode };
				case FreezeName : return new FreezeAction() { Name = mode };
				case EnrageName : return new EnrageAction() { Name = mode };
				case SmokeName : return new SmokeAction() { Name = mode };
				case ParatroopsName : return new ParatroopsAction() { Name = mode };
				case TouchName : return new TouchAction() { Name = mode };
			}
			throw new Exception("Unknown action mode: " + mode);
		}

		/// <summary>
		/// arg is -1 when the action was executed without one.
		/// </summary>
		public delegate void OnBattleAction(string name, double x, double y, int arg, int time);

		class StartRetreatAction : BattleAction
		{
			public override BattleEffectType Effect { get { return BattleEffectType.StartRetreat; } }

			/// <summary>
			/// Empty override, so clicking this action executes nothing and reports no result.
			/// </summary>
			public override void Click(Vector2 coords)
			{
			}

		}

		class RetreatAction : BattleAction
		{
			public override BattleEffectType Effect { get { return BattleEffectType.Retreat; } }

			public override void Click(Vector2 coords)
			{
				// Ignores the clicked position and skips the contour and cost checks, always
				// executing at (0, 0).
				ExecuteBattleAction(RetreatName, 0, 0);
				_callback(this, BattleActionClickResult.Success, -1);
			}
		}

		class DeployAction : BattleAction
		{
			private int[] _squadIds;

			public override BattleEffectType Effect { get { return BattleEffectType.Deploy; } }
			public override bool Touchable { get { return true; } }

			/// <summary>
			/// Checks the deploy contour instead of the action contour, then deploys each squad in
			/// turn. A squad that fails the cost check is reported as NotEnoughEnergy and skipped,
			/// but the loop goes on, so one click can yield several results. With ids [3, 5] where
			/// only 3 passes, the callback gets Success with 3 and then NotEnoughEnergy with -1.
			/// </summary>
			public override void Click(Vector2 coords)
			{
				Coords = coords;

				if (!CheckDeployPosition(coords))
				{
					_callback(this, BattleActionClickResult.InvalidDeploy, -1);
					return;
				}

				foreach (var squadId in _squadIds)
				{
					if (!CheckActionCost(DeployName, squadId))
					{
						_callback(this, BattleActionClickResult.NotEnoughEnergy, -1);
						continue;
					}

					ExecuteBattleAction(DeployName, coords.x, coords.y, squadId);
					_callback(this, BattleActionClickResult.Success, squadId);
				}
			}

			public override void SetArgs(params object[] args)
			{
				// An empty call leaves the previous ids in place. An argument whose text is not an
				// integer is logged and stays 0 in the array, so it is still attempted as squad 0.
				if (args.Length > 0)
				{
					_squadIds = new int[args.Length];
					for (var i = 0; i < args.Length; i++)
					{
						if (!Int32.TryParse(args[i].ToString(), out _squadIds[i]))
						{
							Tracer.LogError("Invalid squad id: " + args[i], TagType.Battle);
						}
					}
				}
			}

			private bool CheckDeployPosition(Vector2 coords)
			{
				// A negative contour index marks a position outside every deploy zone.
				var result = _battleState.getDeployCountour(coords.x, coords.y) >= 0;
				if (!result)
				{
					Tracer.Log("Invalid deploy position", TagType.Battle);			
				}
				return result;
			}
		}

		class DeployMarkAction : BattleAction
		{
			public override BattleEffectType Effect { get { return BattleEffectType.DeployMark; } }
		}

		class FlareAction : BattleAction
		{
			private int[] _squadIds;

			public override bool Touchable { get { return true; } }
			public override BattleEffectType Effect { get { return BattleEffectType.Flare; } }

			/// <summary>
			/// Checks the action contour but, unlike deploy, no energy cost, then executes once per
			/// squad id.
			/// </summary>
			public override void Click(Vector2 coords)
			{
				Coords = coords;

				if (!CheckContourPosition(coords))
				{
					_callback(this, BattleActionClickResult.InvalidContour, -1);
					return;
				}

				foreach (var squadId in _squadIds)
				{
					ExecuteBattleAction(Name, coords.x, coords.y, squadId);
					_callback(this, BattleActionClickResult.Success, squadId);
				}
			}

			public override void SetArgs(params object[] args)
			{
				if (args.Length > 0)
				{
					_squadIds = new int[args.Length];
					for (var i = 0; i < args.Length; i++)
					{
						if (!Int32.TryParse(args[i].ToString(), out _squadIds[i]))
						{
							Tracer.LogError("Invalid squad id: " + args[i], TagType.Battle);
						}
					}
				}
			}
		}

		class ArtilleryAction : BattleAction
		{
			/// <summary>
			/// Reads the first artillery boost entry when the action is created; with no state or
			/// no boost, BoostRange stays null. The range is divided by Defs.CELL_SIZE, so a range
			/// equal to two cell sizes gives 2.
			/// </summary>
			public ArtilleryAction()
			{
				if (_battleState != null && _battleState.artilleryBoost != null && _battleState.artilleryBoost.length > 0
						&& _battleState.artilleryBoost[0] != null)
				{
					ArtilleryBoostStats artilleryStats = (ArtilleryBoostStats) _battleState.artilleryBoost[0];
					BoostRange = ((float)artilleryStats.range) / Defs.CELL_SIZE;
				}
			}
			/// <summary>
			/// Only action here that reports a projectile; the base returns None.
			/// </summary>
			public override BattleProjectileType Projectile { get { return BattleProjectileType.ArtilleryRocket; } }
			public override BattleEffectType Effect { get { return BattleEffectType.Artillery; } }
			public override bool Touchable { get { return true; } }
		}

		class MedkitAction : BattleAction
		{
			public override BattleEffectType Effect { get { return BattleEffectType.Medkit; } }
			public override bool Touchable { get { return true; } }
		}

		class EnrageAction : BattleAction
		{
			public override BattleEffectType Effect { get { return BattleEffectType.Enrage; } }
			public override bool Touchable { get { return true; } }
		}

		class SmokeAction : BattleAction
		{
			public override BattleEffectType Effect { get { return BattleEffectType.Smoke; } }
			public override bool Touchable { get { return true; } }

		}

		class NapalmAction : BattleAction
		{
			public override BattleEffectType Effect { get { return BattleEffectType.Napalm; } }
			public override bool Touchable { get { return true; } }
		}

		class NapalmExplosionAction : BattleAction
		{
			public override BattleEffectType Effect { get { return BattleEffectType.NapalmExplosion; } }
		}

		class FreezeAction : BattleAction
		{
			public override BattleEffectType Effect { get { return BattleEffectType.Freeze; } }
			public override bool Touchable { get { return true; } }
		}

		class ParatroopsAction : BattleAction
		{
			public override BattleEffectType Effect { get { return BattleEffectType.Paratroops; } }
		}

		class TouchAction : BattleAction
		{
			public override BattleEffectType Effect { get { return BattleEffectType.Touch; } }
		}
	}
}
