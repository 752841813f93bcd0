/*
 * Drives one player's bowling score sheet in the UI. Awake takes the shared ScoreCalc from the
 * Manager singleton. Start then shows the panel for the current player mode and blanks every cell.
 * Callers fill frame cells and totals one at a time through SetCellValue, addressing each label by
 * its field name.
 */
using UnityEngine;

public class ScoreTableScript : MonoBehaviour {
		
	public  GameObject singleMode;
	public  GameObject twoPlayerMode;
	public  GameObject threePlayerMode;
	public  GameObject fourPlayerMode;
	public  GameObject vsCPUMode;

	/// <summary>
	/// One label per ball box. Frames 1 to 9 have two boxes each, and frame 10 has three (cell_10_1
	/// to cell_10_3).
	/// </summary>
	public  UILabel cell_1_1;
	public  UILabel cell_1_2;
	public  UILabel cell_2_1;
	public  UILabel cell_2_2;
	public  UILabel cell_3_1;
	public  UILabel cell_3_2;
	public  UILabel cell_4_1;
	public  UILabel cell_4_2;
	public  UILabel cell_5_1;
	public  UILabel cell_5_2;
	public  UILabel cell_6_1;
	public  UILabel cell_6_2;
	public  UILabel cell_7_1;
	public  UILabel cell_7_2;
	public  UILabel cell_8_1;
	public  UILabel cell_8_2;
	public  UILabel cell_9_1;
	public  UILabel cell_9_2;
	public  UILabel cell_10_1;
	public  UILabel cell_10_2;
	public  UILabel cell_10_3;

	/// <summary>
	/// One running-total label per frame, plus total_all.
	/// </summary>
	public  UILabel total_1;
	public  UILabel total_2;
	public  UILabel total_3;
	public  UILabel total_4;
	public  UILabel total_5;
	public  UILabel total_6;
	public  UILabel total_7;
	public  UILabel total_8;
	public  UILabel total_9;
	public  UILabel total_10;
	public  UILabel total_all;

	public  UILabel player;

	Manager manager;
	ScoreCalc scoreCalc;

	/// <summary>
	/// Manager.Instance must already exist when this object awakes. Start relies on scoreCalc being
	/// set here, and Awake always runs before Start.
	/// </summary>
	void Awake()
	{
		manager = Manager.Instance;
		scoreCalc = manager.GetScoreCalc();
	}

	public void setPlayerName(string name)
	{
		player.text = name;
	}

	// Use this for initialization
	void Start () {
		// The mode panel is chosen before the cells are blanked. Both read only state that Awake
		// prepared.
		SetPlayerMode();
		ClearAllCells ();
	}

	/// <summary>
	/// name must match a field name exactly, including case, such as "cell_3_2" or "total_all". Any
	/// other string changes nothing and raises no error.
	/// </summary>
	public void SetCellValue( string name, string str )
	{
		if( name == "cell_1_1"){
			cell_1_1.text = str;
		}
		else if( name == "cell_1_2"){
			cell_1_2.text = str;
		}
		else if( name == "cell_2_1"){
			cell_2_1.text = str;
		}
		else if( name == "cell_2_2"){
			cell_2_2.text = str;
		}
		else if( name == "cell_3_1"){
			cell_3_1.text = str;
		}
		else if( name == "cell_3_2"){
			cell_3_2.text = str;
		}
		else if( name == "cell_4_1"){
			cell_4_1.text = str;
		}
		else if( name == "cell_4_2"){
			cell_4_2.text = str;
		}
		else if( name == "cell_5_1"){
			cell_5_1.text = str;
		}
		else if( name == "cell_5_2"){
			cell_5_2.text = str;
		}
		else if( name == "cell_6_1"){
			cell_6_1.text = str;
		}
		else if( name == "cell_6_2"){
			cell_6_2.text = str;
		}
		else if( name == "cell_7_1"){
			cell_7_1.text = str;
		}
		else if( name == "cell_7_2"){
			cell_7_2.text = str;
		}
		else if( name == "cell_8_1"){
			cell_8_1.text = str;
		}
		else if( name == "cell_8_2"){
			cell_8_2.text = str;
		}
		else if( name == "cell_9_1"){
			cell_9_1.text = str;
		}
		else if( name == "cell_9_2"){
			cell_9_2.text = str;
		}
		else if( name == "cell_10_1"){
			cell_10_1.text = str;
		}
		else if( name == "cell_10_2"){
			cell_10_2.text = str;
		}
		else if( name == "cell_10_3"){
			cell_10_3.text = str;
		}
		else if( name == "total_1"){
			total_1.text = str;
		}
		else if( name == "total_2"){
			total_2.text = str;
		}
		else if( name == "total_3"){
			total_3.text = str;
		}
		else if( name == "total_4"){
			total_4.text = str;
		}
		else if( name == "total_5"){
			total_5.text = str;
		}
		else if( name == "total_6"){
			total_6.text = str;
		}
		else if( name == "total_7"){
			total_7.text = str;
		}
		else if( name == "total_8"){
			total_8.text = str;
		}
		else if( name == "total_9"){
			total_9.text = str;
		}
		else if( name == "total_10"){
			total_10.text = str;
		}
		else if( name == "total_all"){
			total_all.text = str;
		}			
	
	}

	/// <summary>
	/// Hides all five mode panels first, so exactly one is visible afterwards, or none if the mode
	/// matches no branch. It uses GameObject's legacy active property.
	/// </summary>
	public void SetPlayerMode()
	{
		singleMode.active = false;
		twoPlayerMode.active = false;
		threePlayerMode.active = false;
		fourPlayerMode.active = false;
		vsCPUMode.active = false;
		
		if( scoreCalc.GetPlayerMode() == ScoreCalc.PlayerMode.SingleMode )
		{
			singleMode.active = true;
		}
		else if( scoreCalc.GetPlayerMode() == ScoreCalc.PlayerMode.CPUMode )
		{
			vsCPUMode.active = true;
		}
		else if( scoreCalc.GetPlayerMode() == ScoreCalc.PlayerMode.TwoPlayerMode )
		{
			twoPlayerMode.active = true;
		}
		else if( scoreCalc.GetPlayerMode() == ScoreCalc.PlayerMode.ThreePlayerMode )
		{
			threePlayerMode.active = true;
		}
		else if( scoreCalc.GetPlayerMode() == ScoreCalc.PlayerMode.FourPlayerMode )
		{
			fourPlayerMode.active = true;
		}

	}

	public void ClearAllCells()
	{
		// The same three-space string goes into every frame cell and total label. The player name
		// label is left untouched.
		string str = "   ";
		cell_1_1.text = str;
		cell_1_2.text = str;
		cell_2_1.text = str;
		cell_2_2.text = str;
		cell_3_1.text = str;
		cell_3_2.text = str;
		cell_4_1.text = str;
		cell_4_2.text = str;
		cell_5_1.text = str;
		cell_5_2.text = str;
		cell_6_1.text = str;
		cell_6_2.text = str;
		cell_7_1.text = str;
		cell_7_2.text = str;
		cell_8_1.text = str;
		cell_8_2.text = str;
		cell_9_1.text = str;
		cell_9_2.text = str;
		cell_10_1.text = str;
		cell_10_2.text = str;
		cell_10_3.text = str;	
		total_1.text = str;
		total_2.text = str;
		total_3.text = str;
		total_4.text = str;
		total_5.text = str;
		total_6.text = str;
		total_7.text = str;
		total_8.text = str;
		total_9.text = str;
		total_10.text = str;
		total_all.text = str;
	}
}
