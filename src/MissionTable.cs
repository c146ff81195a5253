/*
 * Holds the rows of a mission table read from CSV text. Load parses the text with CsvParser2 and
 * skips the first line as a header. Cells 0 to 51 of every other line go into a Row by fixed
 * position, blank cells get fallback values, and the row is appended to one shared list. Loading
 * also sets a page count on csStatic.instance when that exists. Callers then read rows by index,
 * through the live list, or by exact string match on one column with paired Find and FindAll
 * methods. Every value, numeric or not, stays a string.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionTable {

	/// <summary>
	/// Every lookup reads this list, and Load clears and refills it. GetRowList hands out this same
	/// instance, so a caller's changes to the returned list change the table.
	/// </summary>
	private List<Row> rowList = new List<Row> ();

	/// <summary>
	/// Holds one mission per CSV line. Every field is raw cell text, so callers must parse numbers
	/// themselves. The cell each field comes from is set in Load, not by the field order here.
	/// </summary>
	public class Row {
		public string ID;
		public string ModeIcnNum;

		public string ModeGame;
		public string ModeTarget;
		public string ModeTargetPersent;

		public string ModeTargetSpeed;
		public string ModeTargetMinX;
		public string ModeTargetMinY;

		public string ModeTargetMaxX;
		public string ModeTargetMaxY;
		public string ModeBonus;
		public string ModeBonusPersent;

		public string ModeBonusVisiblePersent;

		public string TargetMinScale;
		public string TargetMaxScale;
		public string BallMinX;
		public string BallMaxX;
		public string BallMinZ;
		public string BallMaxZ;

		public string ShootCount;
		public string GoalTargetPathCount;
		public string GoalTargetPathModeNum;

		public string GoalKeeper;
		public string InARow;

		public string GoalCount;

		public string Score;
		public string PointExactly;

		public string MP;
		public string XP;

		public string TimeAttack;

		public string StagePay;
		public string SkillPay;
		public string WallPersent;
		public string WallCount;
		public string WallRandomWidth;

		public string GoalKeeperVisible;

		public string PostNWallSide;
		public string SolnotorShootPay;

		public string Languge_Ko;
		public string Languge_En;
		public string Languge_Ja;
		public string Languge_Ch;

		public string Languge_Ch_Chs;
		public string Languge_Fr;
		public string Languge_Ge;
		public string Languge_Ru;
		public string Languge_Th;
		public string Languge_vi;


		public string Languge_Ital;
		public string Languge_Por;
		public string Languge_Spain;
		public string Languge_Indonesia;
	}

	/// <summary>
	/// Turns true when a Load completes and never goes back to false, even when a later Load yields
	/// no rows.
	/// </summary>
	private bool isLoaded = false;

	public MissionTable () {
	}

	public bool IsLoaded() {
		return this.isLoaded;
	}

	public List<Row> GetRowList() {
		return this.rowList;
	}

	public void LoadNPersistentDataCSV( TextAsset csv ,   bool p_isfileload = false  ){
		Load( csv );
	}

	/// <summary>
	/// Fills blank cells of a freshly parsed row with fallback strings and logs an error naming the
	/// row ID for each one, except the three pay fields, which are filled silently. A blank ID is
	/// only logged and stays blank. Fields not checked here keep whatever the cell held, including
	/// an empty string: ModeIcnNum, ModeTargetSpeed, the ModeTarget bounds, WallRandomWidth and the
	/// language texts.
	/// </summary>
	void CheckLoadDefaultData(ref Row p_rowdata)
	{
		if( string.IsNullOrEmpty(p_rowdata.ID) ){ Debug.LogErrorFormat("ID Null CreticalError : {0}",  p_rowdata.ID ); }

		if( string.IsNullOrEmpty(p_rowdata.ModeGame) ){ Debug.LogErrorFormat("ID ModeGame Null : {0}",  p_rowdata.ID ); p_rowdata.ModeGame = "arcade"; }
		if( string.IsNullOrEmpty(p_rowdata.ModeTarget) ){ Debug.LogErrorFormat("ID ModeTarget Null : {0}",  p_rowdata.ID ); p_rowdata.ModeTarget = "empty"; }
		if( string.IsNullOrEmpty(p_rowdata.ModeTargetPersent) ){ Debug.LogErrorFormat("ID ModeTargetPersent Null : {0}",  p_rowdata.ID ); p_rowdata.ModeTargetPersent = "20"; }
		if( string.IsNullOrEmpty(p_rowdata.ModeBonus) ){ Debug.LogErrorFormat("ID ModeBonus Null : {0}",  p_rowdata.ID ); p_rowdata.ModeBonus = "empty"; }
		if( string.IsNullOrEmpty(p_rowdata.ModeBonusPersent) ){ Debug.LogErrorFormat("ID ModeBonusPersent Null : {0}",  p_rowdata.ID ); p_rowdata.ModeBonusPersent = "20"; }
		if( string.IsNullOrEmpty(p_rowdata.ModeBonusVisiblePersent) ){ Debug.LogErrorFormat("ID ModeBonusVisiblePersent Null : {0}",  p_rowdata.ID ); p_rowdata.ModeBonusVisiblePersent = "0"; }
		if( string.IsNullOrEmpty(p_rowdata.ShootCount) ){ Debug.LogErrorFormat("ID ShootCount Null : {0}",  p_rowdata.ID ); p_rowdata.ShootCount = "10"; }
		if( string.IsNullOrEmpty(p_rowdata.TimeAttack) ){ Debug.LogErrorFormat("ID TimeAttack Null : {0}",  p_rowdata.ID ); p_rowdata.TimeAttack = "0"; }
		if( string.IsNullOrEmpty(p_rowdata.GoalTargetPathCount) ){ Debug.LogErrorFormat("ID GoalTargetPathCount Null : {0}",  p_rowdata.ID ); p_rowdata.GoalTargetPathCount = "0"; }
		if( string.IsNullOrEmpty(p_rowdata.GoalTargetPathModeNum) ){ Debug.LogErrorFormat("ID GoalTargetPathModeNum Null : {0}",  p_rowdata.ID ); p_rowdata.GoalTargetPathModeNum = "0"; }

		if( string.IsNullOrEmpty(p_rowdata.PostNWallSide) ){ Debug.LogErrorFormat("ID PostNWallSide Null : {0}",  p_rowdata.ID ); p_rowdata.PostNWallSide = "none"; }
		
		
		// Unlike the other checks, the two scale fields also treat the exact text "0" as missing,
		// so a cell of 0 becomes 0.5 or 1. A cell of "0.0" is not equal to "0" and passes through
		// unchanged.
		if( string.IsNullOrEmpty(p_rowdata.TargetMinScale) || string.Equals("0" ,p_rowdata.TargetMinScale ) ){ Debug.LogErrorFormat("ID TargetMinScale Null : {0}",  p_rowdata.ID ); p_rowdata.TargetMinScale = "0.5"; }
		if( string.IsNullOrEmpty(p_rowdata.TargetMaxScale) || string.Equals("0" ,p_rowdata.TargetMaxScale ) ){ Debug.LogErrorFormat("ID TargetMaxScale Null : {0}",  p_rowdata.ID ); p_rowdata.TargetMaxScale = "1"; }
		if( string.IsNullOrEmpty(p_rowdata.BallMinX) ){ Debug.LogErrorFormat("ID BallMinX Null : {0}",  p_rowdata.ID ); p_rowdata.BallMinX = "-15"; }
		if( string.IsNullOrEmpty(p_rowdata.BallMaxX) ){ Debug.LogErrorFormat("ID BallMaxX Null : {0}",  p_rowdata.ID ); p_rowdata.BallMaxX = "15"; }
		if( string.IsNullOrEmpty(p_rowdata.BallMinZ) ){ Debug.LogErrorFormat("ID BallMinZ Null : {0}",  p_rowdata.ID ); p_rowdata.BallMinZ = "16.5";  }
		if( string.IsNullOrEmpty(p_rowdata.BallMaxZ) ){ Debug.LogErrorFormat("ID BallMaxZ Null : {0}",  p_rowdata.ID ); p_rowdata.BallMaxZ = "35";  }




		
		if( string.IsNullOrEmpty(p_rowdata.GoalKeeper) ){ Debug.LogErrorFormat("ID GoalKeeper Null : {0}",  p_rowdata.ID ); p_rowdata.GoalKeeper = "0"; }
		if( string.IsNullOrEmpty(p_rowdata.InARow) ){ Debug.LogErrorFormat("ID InARow Null : {0}",  p_rowdata.ID );  p_rowdata.InARow = "0"; }
		if( string.IsNullOrEmpty(p_rowdata.GoalCount) ){ Debug.LogErrorFormat("ID GoalCount Null : {0}",  p_rowdata.ID );  p_rowdata.GoalCount = "0"; }
		if( string.IsNullOrEmpty(p_rowdata.Score) ){ Debug.LogErrorFormat("ID Score Null : {0}",  p_rowdata.ID ); p_rowdata.Score = "120"; }
		if( string.IsNullOrEmpty(p_rowdata.PointExactly) ){ Debug.LogErrorFormat("ID PointExactly Null : {0}",  p_rowdata.ID ); p_rowdata.PointExactly = "0"; }
		if( string.IsNullOrEmpty(p_rowdata.MP) ){ Debug.LogErrorFormat("ID MP Null : {0}",  p_rowdata.ID); p_rowdata.MP = "100"; }
		if( string.IsNullOrEmpty(p_rowdata.XP) ){ Debug.LogErrorFormat("ID XP Null : {0}",  p_rowdata.ID ); p_rowdata.XP = "10"; }

		if( string.IsNullOrEmpty(p_rowdata.WallPersent) ){ Debug.LogErrorFormat("ID WallPersent Null : {0}",  p_rowdata.ID ); p_rowdata.WallPersent = "20"; }
		if( string.IsNullOrEmpty(p_rowdata.WallCount) ){ Debug.LogErrorFormat("ID WallCount Null : {0}",  p_rowdata.ID ); p_rowdata.WallCount = "3"; }
		if( string.IsNullOrEmpty(p_rowdata.GoalKeeperVisible) ){ Debug.LogErrorFormat("ID GoalKeeperVisible Null : {0}",  p_rowdata.ID ); p_rowdata.GoalKeeperVisible = "1";}
		

		// These three are filled without a log. StagePay and SkillPay become 0 and
		// SolnotorShootPay becomes 100.
		if( string.IsNullOrEmpty(p_rowdata.StagePay) ){ p_rowdata.StagePay = "0";}
		if( string.IsNullOrEmpty(p_rowdata.SkillPay) ){ p_rowdata.SkillPay = "0";}
		if( string.IsNullOrEmpty(p_rowdata.SolnotorShootPay) ){ p_rowdata.SolnotorShootPay = "100";}
	}
	

	/// <summary>
	/// Replaces the table contents with the rows parsed from p_csvstr. Clearing first means a
	/// reload never leaves rows from an earlier text; Row objects already handed out stay intact
	/// for whoever holds them.
	/// </summary>
	public void Load(string p_csvstr ) {
		rowList.Clear();
		
		string[][] grid = CsvParser2.Parse( p_csvstr );
		Debug.Log("grid.Length : " + grid.Length);

		// Starting at 1 skips the header line. Each data line must have at least 52 cells (indexes
		// 0 to 51), or the indexing below throws. The load then stops partway: rows read so far
		// stay in the list and isLoaded keeps its previous value.
		for(int i = 1 ; i < grid.Length; i++) {
			Row row = new Row();
				row.ID 					= grid[i][0];
				row.ModeIcnNum 			= grid[i][1];
				
			row.ModeGame 			= grid[i][2];
			row.ModeTarget 			= grid[i][3];
			row.ModeTargetPersent 	= grid[i][4];
	
			row.ModeTargetSpeed 	= grid[i][5];
			row.ModeTargetMinX 		= grid[i][6];
			row.ModeTargetMinY 		= grid[i][7];
			row.ModeTargetMaxX 		= grid[i][8];
			row.ModeTargetMaxY 		= grid[i][9];
			row.ModeBonus 			= grid[i][10];
			row.ModeBonusPersent 	= grid[i][11];
			row.ModeBonusVisiblePersent  = grid[i][12];

			row.ShootCount 			= grid[i][13];

			row.TimeAttack 			= grid[i][14];

	
			
			row.GoalTargetPathCount = grid[i][15];
			row.GoalTargetPathModeNum = grid[i][16];

			row.PostNWallSide = grid[i][17];
			row.TargetMinScale 		= grid[i][18];
			row.TargetMaxScale 		= grid[i][19];
			row.BallMinX 			= grid[i][20];
			row.BallMaxX 			= grid[i][21];
			row.BallMinZ 			= grid[i][22];
			row.BallMaxZ 			= grid[i][23];


			row.GoalKeeper 			= grid[i][24];
			row.InARow 				= grid[i][25];

			row.GoalCount 			= grid[i][26];

			row.Score 				= grid[i][27];
			row.PointExactly		= grid[i][28];

			row.MP 					= grid[i][29];
			row.XP 					= grid[i][30];

			row.WallPersent			=grid[i][31];
			row.WallCount			= grid[i][32];
			row.WallRandomWidth			= grid[i][33];
		
			row.GoalKeeperVisible		= grid[i][34];
			
			
			row.StagePay			= grid[i][35];
			row.SkillPay			= grid[i][36];
			row.SolnotorShootPay	= grid[i][37];

			row.Languge_Ko				= grid[i][38];
			row.Languge_En				= grid[i][39];
			row.Languge_Ja				= grid[i][40];
			row.Languge_Ch				= grid[i][41];

			row.Languge_Ch_Chs				= grid[i][42];
			row.Languge_Fr				= grid[i][43];
			row.Languge_Ge				= grid[i][44];
			row.Languge_Ru				= grid[i][45];
			row.Languge_Th				= grid[i][46];
			row.Languge_vi				= grid[i][47];

			row.Languge_Ital			= grid[i][48];
			row.Languge_Por			= grid[i][49];
			row.Languge_Spain			= grid[i][50];
			row.Languge_Indonesia			= grid[i][51];
			

			// Defaults are applied before the row joins the list, so lookups never see a blank
			// value in the defaulted fields (ID excepted).
			CheckLoadDefaultData( ref row );

			rowList.Add (row);
		}
		isLoaded = true;

		// The page count is the number of data rows divided by 9, rounded up, with a minimum of 1.
		// Subtracting 0.001 stops exact multiples from counting one page too many. For 18 rows,
		// 18/9 = 2.0 and minus 0.001 gives 1.999, which truncates to 1, plus 1 gives 2. For 19
		// rows, 2.111 minus 0.001 truncates to 2, giving 3. For 0 rows the value stays 0, giving
		// 1.
		int t_tablevalue = grid.Length - 1;
		float t_turnvalue = (float)t_tablevalue / 9.0f;
		if( t_turnvalue > 0.001f )
		{
			t_turnvalue -= 0.001f;
		}
		
		// The page count is written only when the csStatic singleton exists. Otherwise rows still
		// load and maxPg keeps its old value.
		if( csStatic.instance != null)
			csStatic.instance.maxPg = ((int)t_turnvalue + 1);
	}
	
	/// <summary>
	/// Same as Load(string) on the asset's text. A null asset throws before any row is cleared.
	/// </summary>
	public void Load(TextAsset csv) {
		Load( csv.text );
	}

	public int NumRows() {
		return rowList.Count;
	}
	
	/// <summary>
	/// Returns null for an index at or past the end instead of throwing.
	/// </summary>
	public Row GetAt(int i) {
		if (rowList.Count<=i)
			return null;
		return rowList[i];
	}
	
	/// <summary>
	/// Matching is exact, case-sensitive string equality on the raw cell text, so "1" does not
	/// match "01" or " 1". Find returns the first row in file order, or null. FindAll returns a new
	/// list, empty when nothing matches.
	/// </summary>
	public Row Find_ID(string find) {
		return rowList.Find(x => x.ID == find);   
	}
	public List<Row> FindAll_ID(string find) {
		return rowList.FindAll(x => x.ID == find);  
	}
	
	/// <summary>
	/// Blank ModeGame cells were stored as "arcade" during loading, so searching for "arcade" also
	/// returns rows whose cell was empty.
	/// </summary>
	public Row Find_ModeGame(string find) {
		return rowList.Find(x => x.ModeGame == find);   
	}
	public List<Row> FindAll_ModeGame(string find) {
		return rowList.FindAll(x => x.ModeGame == find);  
	}
	
	/// <summary>
	/// Blank ModeTarget cells were stored as "empty", so that text matches them as well.
	/// </summary>
	public Row Find_ModeTarget(string find) {
		return rowList.Find(x => x.ModeTarget == find);   
	}
	public List<Row> FindAll_ModeTarget(string find) {
		return rowList.FindAll(x => x.ModeTarget == find);  
	}
	
	public Row Find_ModeBonus(string find) {
		return rowList.Find(x => x.ModeBonus == find);   
	}
	public List<Row> FindAll_ModeBonus(string find) {
		return rowList.FindAll(x => x.ModeBonus == find);  
	}
	
	public Row Find_Post(string find) {
		return rowList.Find(x => x.TargetMinScale == find);   
	}
	public List<Row> FindAll_Post(string find) {
		return rowList.FindAll(x => x.TargetMinScale == find);  
	}
	
	public Row Find_WallSide(string find) {
		return rowList.Find(x => x.TargetMaxScale == find);   
	}
	public List<Row> FindAll_WallSide(string find) {
		return rowList.FindAll(x => x.TargetMaxScale == find);  
	}
	
	public Row Find_WallCorner(string find) {
		return rowList.Find(x => x.BallMinX == find);   
	}
	public List<Row> FindAll_WallCorner(string find) {
		return rowList.FindAll(x => x.BallMinX == find);  
	}
	
	public Row Find_WallTop(string find) {
		return rowList.Find(x => x.BallMaxX == find);   
	}
	public List<Row> FindAll_WallTop(string find) {
		return rowList.FindAll(x => x.BallMaxX == find);  
	}
	
	/// <summary>
	/// Blank shot counts were stored as "10", so searching for "10" also finds rows that left the
	/// cell empty.
	/// </summary>
	public Row Find_ShootCount(string find) {
		return rowList.Find(x => x.ShootCount == find);   
	}
	public List<Row> FindAll_ShootCount(string find) {
		return rowList.FindAll(x => x.ShootCount == find);  
	}
	
	public Row Find_GoalKeeper(string find) {
		return rowList.Find(x => x.GoalKeeper == find);   
	}
	public List<Row> FindAll_GoalKeeper(string find) {
		return rowList.FindAll(x => x.GoalKeeper == find);  
	}
	
	public Row Find_InARow(string find) {
		return rowList.Find(x => x.InARow == find);   
	}
	public List<Row> FindAll_InARow(string find) {
		return rowList.FindAll(x => x.InARow == find);  
	}
	
	public Row Find_GoalCount(string find) {
		return rowList.Find(x => x.GoalCount == find);   
	}
	public List<Row> FindAll_GoalCount(string find) {
		return rowList.FindAll(x => x.GoalCount == find);  
	}
	
	/// <summary>
	/// Blank Score cells hold "120" after loading and match that text here.
	/// </summary>
	public Row Find_Score(string find) {
		return rowList.Find(x => x.Score == find);   
	}
	public List<Row> FindAll_Score(string find) {
		return rowList.FindAll(x => x.Score == find);  
	}
	
	public Row Find_PointExactly(string find) {
		return rowList.Find(x => x.PointExactly == find);   
	}
	public List<Row> FindAll_PointExactly(string find) {
		return rowList.FindAll(x => x.PointExactly == find);  
	}
	
	public Row Find_MP(string find) {
		return rowList.Find(x => x.MP == find);   
	}
	public List<Row> FindAll_MP(string find) {
		return rowList.FindAll(x => x.MP == find);  
	}
	
	public Row Find_XP(string find) {
		return rowList.Find(x => x.XP == find);   
	}
	public List<Row> FindAll_XP(string find) {
		return rowList.FindAll(x => x.XP == find);  
	}
}
