/*
 * Loads a CSV text asset into a list of rows, each holding nine string columns, and answers
 * lookups on that list. Load must run before the queries return anything, and it replaces the
 * list's contents. Each Find_ method returns the first row whose column equals the argument
 * exactly, or null. Each FindAll_ method returns all such rows, or an empty list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BallTable
{
	#region item class
	/// <summary>
	/// One data line; every column keeps the raw cell string, with no number parsing.
	/// </summary>
	public class Row
	{
		public string Name;
		public string Price;
		public string Xp;
		public string Energy;
		public string Coin;
		public string Ticket;
		public string Bonus;
		public string Score;
		public string GameMode;
		
		public override string ToString()
		{
			return "{" + Name + ", " + Price + ", " + Xp + ", " + Energy + ", " + Coin + ", " + Ticket + ", " + Bonus + ", " + Score + ", " + GameMode +"}";
		}
	}
	#endregion

	private	bool isLoaded;
	private List<Row> rowList = new List<Row>();
	
	public BallTable()
	{
	}
	
	public bool IsLoaded()
	{
		return isLoaded;
	}
	
	/// <summary>
	/// Returns the live list, so a caller's edits change the table itself.
	/// </summary>
	public List<Row> GetRowList()
	{
		return rowList;
	}

	/// <summary>
	/// Row 0 of the parsed grid is skipped as the header. Every later row needs at least nine
	/// cells, or the indexing below throws. With only a header the list ends up empty, yet isLoaded
	/// still becomes true.
	/// </summary>
	public void	Load(TextAsset csv)
	{
		//reset
		rowList.Clear();
		
		string[][] grid = CsvParser2.Parse(csv.text);
		for(int y = 1 ; y < grid.Length ; y++)
		{
			Row row = new Row();
			row.Name = grid[y][0];
			row.Price = grid[y][1];
			row.Xp = grid[y][2];
			row.Energy = grid[y][3];
			row.Coin = grid[y][4];
			row.Ticket = grid[y][5];
			row.Bonus = grid[y][6];
			row.Score = grid[y][7];
			row.GameMode = grid[y][8];
			
			rowList.Add(row);
		}
		isLoaded =true;
	}
	
	public int NumRows()
	{
		return rowList.Count;
	}
	public Row GetAt(int i)
	{
		// An index at or past the end gives null; a negative index still reaches the list indexer
		// and throws.
		if(rowList.Count <= i)
			return null;
		return rowList[i];
	}
	

	public Row Find_Name(string find)
	{
		// String == compares ordinally and is case-sensitive, so names differing only in case do
		// not match.
		return rowList.Find(x => x.Name == find);
	}
	public List<Row> FindAll_Name(string find)
	{
		return rowList.FindAll(x => x.Name == find);
	}
	public Row Find_Price(string find)
	{
		return rowList.Find(x => x.Price == find);
	}
	public List<Row> FindAll_Price(string find)
	{
		return rowList.FindAll(x => x.Price == find);
	}
	public Row Find_Xp(string find)
	{
		return rowList.Find(x => x.Xp == find);
	}
	public List<Row> FindAll_Xp(string find)
	{
		return rowList.FindAll(x => x.Xp == find);
	}
	public Row Find_Energy(string find)
	{
		return rowList.Find(x => x.Energy == find);
	}
	public List<Row> FindAll_Energy(string find)
	{
		return rowList.FindAll(x => x.Energy == find);
	}
	public Row Find_Coin(string find)
	{
		return rowList.Find(x => x.Coin == find);
	}
	public List<Row> FindAll_Coin(string find)
	{
		return rowList.FindAll(x => x.Coin == find);
	}
	public Row Find_Ticket(string find)
	{
		return rowList.Find(x => x.Ticket == find);
	}
	public List<Row> FindAll_Ticket(string find)
	{
		return rowList.FindAll(x => x.Ticket == find);
	}
	public Row Find_Bonus(string find)
	{
		return rowList.Find(x => x.Bonus == find);
	}
	public List<Row> FindAll_Bonus(string find)
	{
		return rowList.FindAll(x => x.Bonus == find);
	}
	public Row Find_Score(string find)
	{
		return rowList.Find(x => x.Score == find);
	}
	public List<Row> FindAll_Score(string find)
	{
		return rowList.FindAll(x => x.Score == find);
	}
	public Row Find_GameMode(string find)
	{
		return rowList.Find(x => x.GameMode == find);
	}
	public List<Row> FindAll_GameMode(string find)
	{
		return rowList.FindAll(x => x.GameMode == find);
	}
}
