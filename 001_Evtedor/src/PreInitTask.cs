/*
 * Runs the earliest start-up steps in a fixed order: the logger, uncaught-exception handling, the
 * statistics app-start call, and shader quality set from ShaderQualitySwitcher's own current
 * value. It then completes synchronously and has no error path.
 */
using System;
using Elravan.Common;
using Evtedor.Common;
using Evtedor.Statistic;

public class PreInitTask : Evtedor.Initialization.ILoadingTask
{
	public PreInitTask ()
	{
	}

	public Action<Evtedor.Initialization.ILoadingTask> Complete { get; set; }
	public Action<Evtedor.Initialization.ILoadingTask> Error { get; set; }
	public int Weight { get { return 1; } }
	public float Progress { get { return -1.0f; } }
	public string LoadingText { get { return null; } }
	public bool SendLoadingEvent { get; private set; }
	public string ErrorMsg { get; private set; }
	public string ErrorCode { get { return "PreInit"; } }

	public void Start ()
	{
		Evtedor.GameStateManager.InitLogger ();

		UncaughtExceptionManager.Init ();
		StatisticSystem.AppStart ();
		ShaderQualitySwitcher.SetupShaderQuality (ShaderQualitySwitcher.GetQuality ());


		if (Complete != null)
			Complete (this);
	}

	public void Stop ()
	{
	}
}
