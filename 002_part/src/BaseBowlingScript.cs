/*
 * Base class of empty virtual hooks for a bowling game controller: time-of-day switches, ball
 * lifecycle, score display, turn flow, pause, and the ball and pin picker panels. Subclasses
 * override what they need. By default the hooks do nothing, the checks report false, the continue
 * button is allowed and no Manager is returned.
 */
using UnityEngine;

public class BaseBowlingScript : ObjWithButtons
{
	void Start ()
	{
	}

	void Update ()
	{
	}

	virtual public void TODSunset ()
	{
	}

	virtual public void TODNoon ()
	{
	}

	virtual public void TODNight ()
	{
	}

	virtual public void CanCreateNewBall ()
	{
	}

	virtual public void RefreshResult ()
	{
	}

	virtual public void ScoreDisplayReady ()
	{
	}

	virtual public void BallDestroyed ()
	{
	}

	virtual public void FillScoreUI ()
	{
	}

	virtual public void FillPinsTriangle ()
	{
	}

	virtual public void UpdateDestCamForceMode ()
	{
	}

	/// <summary>
	/// Unless overridden, the game never reports itself finished.
	/// </summary>
	virtual public bool IsAllEnd ()
	{
		return false;
	}

	virtual public void PrepareNextPlayer ()
	{
	}

	virtual public void EndThrow ()
	{
	}

	virtual public void ShowEndGameScreen ()
	{
	}

	virtual public bool isStrike ()
	{
		return false;
	}

	virtual public bool isSpare ()
	{
		return false;
	}

	virtual public bool isGutter ()
	{
		return false;
	}

	virtual public bool IsPause ()
	{
		return false;
	}

	virtual public void Pause (bool flg)
	{
	}

	virtual public void BallSelectedOpen ()
	{
	}

	virtual public void BallSelectedClose ()
	{
	}

	virtual public void PinSelectedOpen ()
	{
	}

	virtual public void PinSelectedClose ()
	{
	}

	// 광고타이밍 체크용.
	virtual public bool CanShowContinueButton ()
	{
		return true;
	}
    
	/// <summary>
	/// The default is null, so callers need a subclass override before using the result.
	/// </summary>
	virtual public Manager GetManager()
	{
		return null;
	}
}
