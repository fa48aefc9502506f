/*
 * Turns the five property-change events of one clan data object into a single clanPropsChanged
 * event that carries no values. The constructor subscribes these handlers and Destroy removes the
 * same ones. Destroy must be called, or the clan data keeps references to this listener.
 */
using System;

public class ClanPropertiesListener
{
	public event Action clanPropsChanged;
	private lanvetor.evtedor.clanData.ClanData _clanData;
	public ClanPropertiesListener(lanvetor.evtedor.clanData.ClanData clanData)
	{
		_clanData = clanData;
		_clanData.descriptionChanged += OnDescrChanged;
		_clanData.openChanged += OnOpenChanged;
		_clanData.minLevelChanged += OnMinLevelChanged;
		_clanData.minRatingChanged += OnMinRatingChanged;
		_clanData.logoChanged += OnLogoChanged;
	}

	public void Destroy()
	{
		_clanData.descriptionChanged -= OnDescrChanged;
		_clanData.openChanged -= OnOpenChanged;
		_clanData.minLevelChanged -= OnMinLevelChanged;
		_clanData.minRatingChanged -= OnMinRatingChanged;
		_clanData.logoChanged -= OnLogoChanged;
	}

	private void OnChanged()
	{
		// Subscribers get no arguments, so they must read the new values back from the clan data
		// themselves.
		if (clanPropsChanged != null)
		{
			clanPropsChanged();
		}
	}

	private void OnDescrChanged(string _)
	{
		OnChanged();
	}

	private void OnOpenChanged(bool _)
	{
		OnChanged();
	}

	private void OnMinLevelChanged(int _)
	{
		OnChanged();
	}

	private void OnMinRatingChanged(int _)
	{
		OnChanged();
	}

	private void OnLogoChanged(int _)
	{
		OnChanged();
	}

}
