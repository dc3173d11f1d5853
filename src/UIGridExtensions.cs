/*
 * Moves transforms into and out of a grid by reparenting them, with Safe variants that do nothing
 * for a null grid. None of these helpers re-lays out the grid; call SafeReposition for that.
 */
using UnityEngine;

public static class UIGridExtensions
{
	public static void RemoveFromHierarchy(this UIGrid grid, Transform entryToRemove)
	{
		// A removed entry is handed to the grid's parent, so it stays in the scene at the same
		// level as the grid.
		entryToRemove.parent = grid.transform.parent;
	}
	
	public static void SafeRemoveFromHierarchy(this UIGrid grid, Transform entryToRemove)
	{
		if (grid != null)
		{
			grid.RemoveFromHierarchy(entryToRemove);
		}
	}

	public static void AddToHierarchy(this UIGrid grid, Transform entryToAdd)
	{
		entryToAdd.parent = grid.transform;
	}
	
	public static void SafeAddToHierarchy(this UIGrid grid, Transform entryToAdd)
	{
		if (grid != null)
		{
			grid.AddToHierarchy(entryToAdd);
		}
	}

	public static void SafeReposition(this UIGrid grid)
	{
		if(grid != null)
		{
			grid.Reposition();
		}
	}
}
